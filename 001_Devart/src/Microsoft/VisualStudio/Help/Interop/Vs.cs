namespace Microsoft.VisualStudio.Help.Interop {
    /// <summary>
    /// COM-imported interface, so calls reach the native object through the runtime. Member order
    /// sets the vtable slots and the DispId values set the late-bound ids, so reordering members or
    /// changing an id misroutes calls. By default for ComImport methods, a failing HRESULT is
    /// thrown as a COMException rather than returned.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(4160)))]
    [System.Runtime.InteropServices.Guid("4A791148-19E4-11D3-B86B-00C04F79F802")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IHelp {
        [System.Runtime.InteropServices.DispId(1)]
        void Contents();
        
        [System.Runtime.InteropServices.DispId(2)]
        void Index();
        
        [System.Runtime.InteropServices.DispId(3)]
        void Search();
        
        [System.Runtime.InteropServices.DispId(4)]
        void IndexResults();
        
        [System.Runtime.InteropServices.DispId(5)]
        void SearchResults();
        
        /// <summary>
        /// Both arguments are input only: the string is marshaled as a BSTR and the id as an
        /// unsigned 32-bit value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void DisplayTopicFromId([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFile, [System.Runtime.InteropServices.In()] uint Id);
        
        [System.Runtime.InteropServices.DispId(7)]
        void DisplayTopicFromURL([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszURL);
        
        /// <summary>
        /// Unlike DisplayTopicFromURL, this also passes a caller-implemented IVsHelpTopicShowEvents
        /// as a COM interface pointer, so the native side can call back into OnBeforeTopicShow and
        /// OnTopicShowComplete.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        void DisplayTopicFromURLEx([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszURL, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.VisualStudio.Help.Interop.IVsHelpTopicShowEvents pIVsHelpTopicShowEvents);
        
        [System.Runtime.InteropServices.DispId(9)]
        void DisplayTopicFromKeyword([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszKeyword);
        
        [System.Runtime.InteropServices.DispId(10)]
        void DisplayTopicFromF1Keyword([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszKeyword);
        
        /// <summary>
        /// Takes the same file-and-id pair as DisplayTopicFromId but sits at a separate DispId, so
        /// the two are distinct entry points.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        void DisplayTopicFrom_OLD_Help([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFile, [System.Runtime.InteropServices.In()] uint Id);
        
        [System.Runtime.InteropServices.DispId(12)]
        void SyncContents([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL);
        
        /// <summary>
        /// Declared void, so managed callers get no value back; a failing HRESULT surfaces only as
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        void CanSyncContents([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string by the marshaler, and the caller does
        /// not free it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNextTopic([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL);
        
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrevTopic([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL);
        
        [System.Runtime.InteropServices.DispId(16)]
        void FilterUI();
        
        [System.Runtime.InteropServices.DispId(17)]
        void CanShowFilterUI();
        
        [System.Runtime.InteropServices.DispId(18)]
        void Close();
        
        /// <summary>
        /// The second argument crosses as a plain 32-bit int, not a managed bool, so callers pass
        /// an integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        void SyncIndex([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKeyword, [System.Runtime.InteropServices.In()] int fShow);
        
        /// <summary>
        /// Collection and FilterQuery expose getters only. SetCollection is the only member here
        /// that takes a collection value, and it sets the collection and filter together.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        void SetCollection([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCollection, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilter);
        
        /// <summary>
        /// The accessor repeats the property's DispId, which keeps late-bound get calls on the same
        /// id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        string Collection {
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Unlike Collection, Filter has a setter as well, and both accessors share DispId 22 so a
        /// put and a get address the same property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        string Filter {
            [System.Runtime.InteropServices.DispId(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(23)]
        string FilterQuery {
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The owner crosses as a COM interface pointer in both directions and is typed as
        /// IVsHelpOwner, so a managed caller can pass its own implementation of that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        Microsoft.VisualStudio.Help.Interop.IVsHelpOwner HelpOwner {
            [System.Runtime.InteropServices.DispId(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Returned as IDispatch and typed object, so callers must use late binding or a cast to
        /// reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        object HxSession {
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(26)]
        object Help {
            [System.Runtime.InteropServices.DispId(26)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Both arguments are BSTR inputs, and the result comes back as an IDispatch wrapped in
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMoniker, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrOptions);
    }
    
    /// <summary>
    /// Outgoing (source) interface with no DispId attributes, so calls bind only by declaration
    /// order. Keep OnFilterChanged first and OnCollectionChanged second.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(4096)))]
    [System.Runtime.InteropServices.Guid("507E4490-5A8C-11D3-B897-00C04F79F802")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IVsHelpEvents {
        void OnFilterChanged([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewFilter);
        
        void OnCollectionChanged([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewCollection, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewFilter);
    }

    /// <summary>
    /// ComEventInterface ties these .NET events to the IVsHelpEvents source interface, with
    /// HelpEventsSubscriber as the provider type the runtime uses to add and remove handlers. Not
    /// exposed to COM itself.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(IVsHelpEvents), typeof(HelpEventsSubscriber))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IVsHelpEvents_Event {
        /// <summary>
        /// The handler signature must match IVsHelpEvents.OnCollectionChanged argument for
        /// argument, including the BSTR marshaling.
        /// </summary>
        event IVsHelpEvents_OnCollectionChangedEventHandler OnCollectionChanged;
        
        event IVsHelpEvents_OnFilterChangedEventHandler OnFilterChanged;
    }

    /// <summary>
    /// Carries both the new collection and the new filter, mirroring the two-argument source
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IVsHelpEvents_OnCollectionChangedEventHandler([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewCollection, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewFilter);
    
    /// <summary>
    /// A single-argument counterpart for OnFilterChanged, also hidden from COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IVsHelpEvents_OnFilterChangedEventHandler([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewFilter);
    
    /// <summary>
    /// Interface implemented on the owning side and handed to IHelp through its HelpOwner property.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(4160)))]
    [System.Runtime.InteropServices.Guid("B9B0983A-364C-4866-873F-D5ED190138FB")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IVsHelpOwner {
        [System.Runtime.InteropServices.DispId(1)]
        void BringHelpToTop([System.Runtime.InteropServices.In()] int hwndHelpApp);
        
        /// <summary>
        /// Read-only property returned as IDispatch and typed object, with no setter declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object AutomationObject {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// Callback interface supplied by the caller to DisplayTopicFromURLEx; like IVsHelpEvents it
    /// has no DispIds, so declaration order fixes the slots.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(4096)))]
    [System.Runtime.InteropServices.Guid("D1AAC64A-6A25-4274-B2C6-BC3B840B6E54")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IVsHelpTopicShowEvents {
        /// <summary>
        /// Both notifications receive the topic URL plus an IDispatch object, typed object, that
        /// the callee must bind late.
        /// </summary>
        void OnBeforeTopicShow([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB);
        
        void OnTopicShowComplete([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrURL, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pWB);
    }
}

namespace Devart.Data.MySql.Vs.DDEX {
    using System;

		/// <summary>
		/// Connection support that adds a database-name requirement on open, builds the connect
		/// dialog from MySQL-specific UI and property objects, and hands out per-instance cached
		/// data services.
		/// </summary>
		internal class MySqlConnectionSupport : Devart.Common.Vs.DDEX.BaseConnectionSupport {
        /// <summary>
        /// Passes the provider invariant name string to the base class.
        /// </summary>
        public MySqlConnectionSupport()
            : base("Devart.Data.MySql")
        {
        }

        /// <summary>
        /// Opening is delegated to BaseOpen, and its result is returned unchanged. Only afterwards
        /// is Database checked: a null or empty name throws a plain Exception instead of returning,
        /// so with a server given but no database the caller sees the exception, not false.
        /// </summary>
        public override bool Open(bool doPromptCheck) {
            bool opened = base.BaseOpen(doPromptCheck);

            string dbName = Connection.Database;
            if (dbName == null || dbName.Length == 0)
            {
                throw new Exception("Cannot connect without database parameter selected.");
            }

            return opened;
        }

        /// <summary>
        /// Each call builds a new UI control and a new properties object, so no dialog state
        /// carries over between forms.
        /// </summary>
        protected override void InitializeConnectForm(Devart.Common.Vs.DDEX.ConnectForm form) {
            form.Initialize(this, new MySqlConnectionUIControl(), new MySqlConnectionProperties());
        }

        /// <summary>
        /// Each recognized service type is created lazily on first request and then cached in a
        /// field, so repeated requests on this object return the same instance. Any other type
        /// falls through to the base implementation.
        /// </summary>
        protected override object GetServiceImpl(Type serviceType) {
            if (serviceType == typeof(Microsoft.VisualStudio.Data.DataViewSupport))
            {
                if (dataViewSupport == null)
                {
                    dataViewSupport = new MySqlDataViewSupport();
                }
                return dataViewSupport;
            }
            if (serviceType == typeof(Microsoft.VisualStudio.Data.DataObjectSupport))
            {
                if (dataObjectSupport == null)
                {
                    dataObjectSupport = new MySqlDataObjectSupport();
                }
                return dataObjectSupport;
            }
            if (serviceType == typeof(Microsoft.VisualStudio.Data.DataObjectIdentifierResolver))
            {
                if (dataObjectIdentifierResolver == null)
                {
                    // Site is cast with as, so if it is not a DataConnection the resolver is
                    // constructed with null.
                    dataObjectIdentifierResolver = new MySqlDataObjectIdentifierResolver(Site as Microsoft.VisualStudio.Data.DataConnection);
                }
                return dataObjectIdentifierResolver;
            }
            if (serviceType == typeof(Microsoft.VisualStudio.Data.DataSourceInformation))
            {
                if (dataSourceInformation == null)
                {
                    // Same as-cast as above: a non-DataConnection Site gives the constructor null.
                    dataSourceInformation = new MySqlDataSourceInformation(Site as Microsoft.VisualStudio.Data.DataConnection);
                }
                return dataSourceInformation;
            }
            if (serviceType == typeof(Microsoft.VisualStudio.Data.DataSourceVersionComparer))
            {
                if (dataSourceVersionComparer == null)
                {
                    dataSourceVersionComparer = new MySqlDataSourceVersionComparer();
                }
                return dataSourceVersionComparer;
            }
            return base.GetServiceImpl(serviceType);
        }

        /// <summary>
        /// Returns a new instance on each call, separate from the one cached by GetServiceImpl, so
        /// the two paths can produce different objects.
        /// </summary>
        protected override Microsoft.VisualStudio.Data.DataSourceInformation CreateDataSourceInformation() {
            return new MySqlDataSourceInformation(this.Site as Microsoft.VisualStudio.Data.DataConnection);
        }

        /// <summary>
        /// Also builds a new converter on each call from Site cast to DataConnection; null when the
        /// site is of another type.
        /// </summary>
        protected override Microsoft.VisualStudio.Data.DataObjectIdentifierConverter CreateObjectIdentifierConverter() {
            return new MySqlDataObjectIdentifierConverter(this.Site as Microsoft.VisualStudio.Data.DataConnection);
        }
	}
}

namespace Devart.Data.MySql.Vs {
    using Devart.Data.MySql.Vs.DDEX;
    using Devart.Common.Vs;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Shell;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using Devart.Common;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Registration attributes describe the package to Visual Studio: its menu resource, load key,
    /// proffered factory service, registry root and package Guid.
    /// </summary>
    [ProvideMenuResource(1000, 1)]
    [ProvideLoadKey("Standard", "4.0", "dotConnect for MySQL", "Devart Software Development", 1006)]
    [ProvideService(typeof(MySqlProviderObjectFactory), ServiceName = "dotConnect for MySQL Provider Object Factory")]
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [DefaultRegistryRoot("Microsoft\\VisualStudio\\9.0")]
    [Guid("56ECB50E-9170-472e-8EED-67E016185FAB")]
    [ComVisible(true)]
    internal class MySqlDataProviderPackage : DataProviderPackage
    {

        public MySqlDataProviderPackage()
        {
        }

        /// <summary>
        /// The factory is registered through a callback, so nothing is created until first
        /// requested. The final argument true promotes the service to the parent container.
        /// Registering before base.Initialize means the service already exists while the base
        /// initialization runs.
        /// </summary>
        protected override void Initialize()
        {
            ((IServiceContainer)this).AddService(typeof(MySqlProviderObjectFactory),
                new ServiceCreatorCallback(CreateMySqlProviderObjectFactoryService), true);

            base.Initialize();
        }

        /// <summary>
        /// Creates a new factory only for the exact MySqlProviderObjectFactory type and returns
        /// null for any other requested type.
        /// </summary>
        private object CreateMySqlProviderObjectFactoryService(IServiceContainer container, Type serviceType)
        {
            if (serviceType == typeof(MySqlProviderObjectFactory))
            {
                MySqlProviderObjectFactory factory = new MySqlProviderObjectFactory();
                return factory;
            }

            return null;
        }

        /// <summary>
        /// Created on first access and kept in _addinHelper, so later reads return the same helper.
        /// </summary>
        protected override Devart.Common.Addin.AddinHelper AddinHelper
        {
            get {
                if (_addinHelper == null)
                    _addinHelper = new Devart.Data.MySql.Addin.MySqlAddinHelper();
                return _addinHelper;
            }
        }

        protected override string ProviderName
        {
            get { return "Devart dotConnect for MySQL"; }
        }

        /// <summary>
        /// Multi-line text joined with CRLF separators, for display as provider details.
        /// </summary>
        protected override string ProviderDetails
        {
            get { return "Devart dotConnect for MySQL\r\nCopyright 2002 - 2024 Devart. All rights reserved.\r\nWeb: www.vendor.example/dotconnect/mysql\r\nSupport: support@vendor.example"; }
        }

        /// <summary>
        /// The identifier returned here is a full dotted version string.
        /// </summary>
        protected override string ProviderID
        {
            get { return "9.3.10.0"; }
        }

        /// <summary>
        /// The command-set Guid comes from GuidMySqlVsPackage and not from this class's own Guid
        /// attribute.
        /// </summary>
        protected override Guid GuidVsPackageCmdSet
        {
            get { return GuidMySqlVsPackage.GuidVsPackageCmdSet; }
        }

        protected override string ProductShortName
        {
            get { return "dotConnect for MySQL"; }
        }

        /// <summary>
        /// Passes the full version string and 2 to Utils.TruncateVersion, which produces the short
        /// form.
        /// </summary>
        protected override string ShortVersion
        {
            get { return Utils.TruncateVersion("9.3.10", 2); }
        }

        protected override string EditionName
        {
            get { return "Standard"; }
        }

    }
}
