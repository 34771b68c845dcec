/*
 * Holds the Outlook add-in module's state: Add-in Express ribbon tabs, groups and buttons, command
 * bars, context menus, the Outlook event source and the forms manager, plus working data. That
 * data is a registry subkey, an API client, settings, the items and documents now being handled,
 * result counters and sync folders. The constructor turns on visual styles and then runs
 * InitializeComponent. Every field here gets its starting value from an initializer or its
 * default.
 */
#pragma warning disable CS1591
#pragma warning disable CS0017
#pragma warning disable CS0219
#pragma warning disable CS0414
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Web;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Web.WebView2.WinForms;
using ZennoRel.Common;
using ZennoRel.Models;
using ZennoRel.Forms;

namespace ZennoRel
{
	[Guid("6F5415C1-03B4-41B3-9F40-5537DFF6852B")]
	[ProgId("ZennoRel.AddinModule")]
	public partial class AddinModule : ADXAddinModule
	{
		internal ImageList imageList1;
		private ADXOlInspectorCommandBar IxtafenCRMEmailCommandBar;
		private ADXCommandBarButton btnSendAndAdd;
		private ADXRibbonTab SendAndAddEmailRibbonTab;
		private ADXRibbonGroup adxRibbonGroup1;
		private ADXRibbonButton ribbtnSendAndAddEmail;
		private ADXRibbonTab AddEmailRibbonTab;
		private ADXRibbonGroup adxRibbonGroup2;
		private ADXRibbonButton ribbtnAddEmail;
		private ADXRibbonButton ribbtnShowHideSidePanel;
		private ADXRibbonTab AddAppointmentRibbonTab;
		private ADXRibbonGroup adxRibbonGroup3;
		internal ADXRibbonButton ribbtnAddAppointment;
		private ADXRibbonTab AddTaskRibbonTab;
		private ADXRibbonGroup adxRibbonGroup4;
		private ADXRibbonButton ribbtnAddTask;
		private ADXRibbonTab AddContactRibbonTab;
		private ADXRibbonGroup adxRibbonGroup5;
		private ADXRibbonButton ribbtnAddContact;
		private ADXContextMenu IxtafenContextMenu;
		private ImageList imageList2;
		private ADXRibbonContextMenu IxtafenRibbonContextMenu;
		private ADXRibbonButton IxtafenRibbonButton;
		private ADXCommandBarButton IxtafenCommandBarButton;
		private ADXOutlookAppEvents adxOutlookEvents;
		private ADXRibbonTab HomeEmailRibbonTab;
		private ADXRibbonGroup adxRibbonGroup6;
		private ADXRibbonButton HomeEmailRibbonButton;
		private ADXRibbonButton HomeShowHideRibbonButton;
		private ADXRibbonTab HomeCalendarRibbonTab;
		private ADXRibbonGroup adxRibbonGroup7;
		private ADXRibbonButton HomeCalendarRibbonButton;
		private ADXRibbonTab HomeTaskRibbonTab;
		private ADXRibbonGroup adxRibbonGroup8;
		private ADXRibbonButton HomeTaskRibbonButton;
		private ADXRibbonTab HomeContactRibbonTab;
		private ADXRibbonGroup adxRibbonGroup9;
		private ADXRibbonButton HomeContactRibbonButton;
		private ADXRibbonTab AppointmentRibbonTab;
		private ADXRibbonGroup adxRibbonGroup10;
		private ADXRibbonButton AppointmentRibbonButton;
		private ADXRibbonTab RecurringAppointmentRibbonTab;
		private ADXRibbonGroup adxRibbonGroup11;
		private ADXRibbonButton RecurringAppointmentRibbonButton;
		private ADXRibbonTab adxRibbonTab_MainIxtafen;
		private ADXRibbonGroup adxRibbonGroup_MainIxtafen;
		private ADXRibbonButton adxRibbonButton_MainAdd;
		private ADXRibbonButton adxRibbonButton_MainSettings;
		private ADXRibbonButton adxRibbonButton_MainAbout;
		private ADXRibbonButton adxRibbonButton_MainSidePanel;
		public AddinExpress.OL.ADXOlFormsManager adxOlFormsManager1;
		public AddinExpress.OL.ADXOlFormsCollectionItem adxOlFormsCollectionItem1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// A relative subkey path with no hive prefix, so the hive is picked wherever the path is
		/// opened.
		/// </summary>
		internal string addinRegistryKey = @"Software\Ixtafen Technologies\Ixtafen Outlook Add-In";
		/// <summary>
		/// Field initializers run before the constructor body, so this client exists before
		/// InitializeComponent is called.
		/// </summary>
		internal ApiClient apiClient = new ApiClient();
		Settings _settings;
		/// <summary>
		/// These four strings start null, and code reading them must handle that case.
		/// </summary>
		internal string crmVersion = null;
		internal string outlookItemType = null;
		internal string syncFolderPath = null;
		internal string templateInfo = null;
		internal Outlook.ContactItem currentContactItem = null;
		/// <summary>
		/// The mail and appointment references start null, which means no item is held.
		/// </summary>
		private Outlook.MailItem emailToSend = null;
		private Outlook.AppointmentItem appointmentToSend = null;
		internal int iconkey = 0;
		internal List<IActivity> currentItems = null;
		internal List<Document> currentDocuments = null;

		internal Process browserProcess = null;

		private MessageBoxForm waitForm = null;
		// AddinModule constructor.
		public AddinModule()
		{
			// This must come before InitializeComponent, because WinForms applies visual styles
			// only to controls created after the call.
			System.Windows.Forms.Application.EnableVisualStyles();
			InitializeComponent();
		}


		/// <summary>
		/// A single worker instance is created with the module and shared by whatever starts work
		/// on it.
		/// </summary>
		BackgroundWorker backgroundWorker = new BackgroundWorker();
		private bool canConnect = true;
		/// <summary>
		/// All counters start at zero and keep adding up across runs unless code sets them back to
		/// zero.
		/// </summary>
		int repUnassignedEmailsCount = 0, invalidItemCount = 0, emailAddedCount = 0,
			emailAlreadyAddedCount = 0, unassignedEmailCount = 0, unassignedEmailsNotAddedCount = 0,
			appointmentAddedCount = 0, appointmentAlreadyAddedCount = 0, unassignedAppointmentCount = 0,
			taskAddedCount = 0, taskAlreadyAddedCount = 0, unassignedTaskCount = 0, unassignedContactCount = 0;

		public ZennoRel.Models.EmailTemplateRun _emailTemplateRun;
		private OutlookItemEventsClass1 itemEvents;        // for single item
		private OutlookItemsEventsClass1 itemsEvents;   // for multiple items

		/// <summary>
		/// A WindowsFormsSynchronizationContext binds to the thread that builds the module, so Post
		/// and Send run their callbacks on that thread.
		/// </summary>
		readonly System.Threading.SynchronizationContext dispatcher = new WindowsFormsSynchronizationContext();
		/// <summary>
		/// Resolved once per Windows user, under roaming AppData; Path.Combine keeps the subfolders
		/// in the second part under that folder.
		/// </summary>
		public string logFileLocation = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				@"Ixtafen Technologies Inc\IxtafenCRMOulookAddin\Addin.log");
		/// <summary>
		/// The sync counters start at zero, and ShowSyncDialogs starts false.
		/// </summary>
		int ContactsSyncedCount = 0;
		int AppointmentsSyncedCount = 0;
		int TasksSyncedCount = 0;
		bool ShowSyncDialogs = false;

		/// <summary>
		/// The MAPI folder references start null until they are assigned.
		/// </summary>
		public Outlook.MAPIFolder ContactsFolder;
		public Outlook.MAPIFolder AppointmentsFolder;
		public Outlook.MAPIFolder TasksFolder;
		/// <summary>
		/// Both two-way flags start false.
		/// </summary>
		bool ContactTwoWay;
		bool AppointmentTasksTwoWay;
	}
}
