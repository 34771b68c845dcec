namespace ZennoRel
{
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        #region AddinModule Members

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));

            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.IxtafenCRMEmailCommandBar = new AddinExpress.MSO.ADXOlInspectorCommandBar(this.components);
            this.btnSendAndAdd = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.SendAndAddEmailRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnSendAndAddEmail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.AddEmailRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnAddEmail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnShowHideSidePanel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.AddAppointmentRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup3 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnAddAppointment = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.AddTaskRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup4 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnAddTask = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.AddContactRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup5 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnAddContact = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.IxtafenContextMenu = new AddinExpress.MSO.ADXContextMenu(this.components);
            this.IxtafenCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.IxtafenRibbonContextMenu = new AddinExpress.MSO.ADXRibbonContextMenu(this.components);
            this.IxtafenRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.HomeEmailRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup6 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.HomeEmailRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.HomeShowHideRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.HomeCalendarRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup7 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.HomeCalendarRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.HomeTaskRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup8 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.HomeTaskRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.HomeContactRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup9 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.HomeContactRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.AppointmentRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup10 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.AppointmentRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RecurringAppointmentRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup11 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.RecurringAppointmentRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTab_MainIxtafen = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup_MainIxtafen = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton_MainAdd = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_MainSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_MainAbout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_MainSidePanel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxOlFormsManager1 = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.adxOlFormsCollectionItem1 = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);

            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "information.ico");
            this.imageList1.Images.SetKeyName(1, "ixtafen_logo_small.ico");
            this.imageList1.Images.SetKeyName(2, "wrench.ico");
            this.imageList1.Images.SetKeyName(3, "ixtafen_icon.png");
            this.imageList1.Images.SetKeyName(4, "showhidepanel.png");

            this.IxtafenCRMEmailCommandBar.CommandBarName = "E-mail";
            this.IxtafenCRMEmailCommandBar.CommandBarTag = "04eea753-4dac-4e12-8d3b-24bc92e0fa2b";
            this.IxtafenCRMEmailCommandBar.Controls.Add(this.btnSendAndAdd);
            this.IxtafenCRMEmailCommandBar.Temporary = true;
            this.IxtafenCRMEmailCommandBar.UpdateCounter = 12;

            this.btnSendAndAdd.BeforeID = 3;
            this.btnSendAndAdd.Caption = "Send and Add to IxtafenCRM";
            this.btnSendAndAdd.ControlTag = "c6185bfa-5d6f-4702-93c3-220e46bb0733";
            this.btnSendAndAdd.Image = 1;
            this.btnSendAndAdd.ImageList = this.imageList1;
            this.btnSendAndAdd.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnSendAndAdd.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.btnSendAndAdd.Temporary = true;
            this.btnSendAndAdd.UpdateCounter = 9;
            this.btnSendAndAdd.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnSendAndAdd_OnClick);

            this.SendAndAddEmailRibbonTab.Caption = "Message";
            this.SendAndAddEmailRibbonTab.Controls.Add(this.adxRibbonGroup1);
            this.SendAndAddEmailRibbonTab.Id = "adxRibbonTab_52f4fd7a8d5d45509d0de3e21537531b";
            this.SendAndAddEmailRibbonTab.IdMso = "TabNewMailMessage";
            this.SendAndAddEmailRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;

            this.adxRibbonGroup1.Caption = "IxtafenCRM";
            this.adxRibbonGroup1.Controls.Add(this.ribbtnSendAndAddEmail);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_41079d2dfd0343ed98b25956bf25d168";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.InsertBeforeIdMso = "GroupClipboard";
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            this.adxRibbonGroup1.ScreenTip = "IxtafenCRM Outlook Add-In";
            this.adxRibbonGroup1.SuperTip = "IxtafenCRM Outlook Add-In";

            this.ribbtnSendAndAddEmail.Caption = "Send and Add to IxtafenCRM";
            this.ribbtnSendAndAddEmail.Id = "adxRibbonButton_7c86a98cb4cc40538b89ed7164aa457d";
            this.ribbtnSendAndAddEmail.Image = 0;
            this.ribbtnSendAndAddEmail.ImageList = this.imageList2;
            this.ribbtnSendAndAddEmail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnSendAndAddEmail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            this.ribbtnSendAndAddEmail.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnSendAndAddEmail.SuperTip = "Send and add email to IxtafenCRM";
            this.ribbtnSendAndAddEmail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnSendAndAddEmail_OnClick);

            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ixtafen_icon.png");
            this.imageList2.Images.SetKeyName(1, "showhidepanel.png");

            this.AddEmailRibbonTab.Caption = "Message";
            this.AddEmailRibbonTab.Controls.Add(this.adxRibbonGroup2);
            this.AddEmailRibbonTab.Id = "adxRibbonTab_8b438d68c4e7416a935696dc31f48fec";
            this.AddEmailRibbonTab.IdMso = "TabReadMessage";
            this.AddEmailRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;

            this.adxRibbonGroup2.Caption = "IxtafenCRM";
            this.adxRibbonGroup2.Controls.Add(this.ribbtnAddEmail);
            this.adxRibbonGroup2.Controls.Add(this.ribbtnShowHideSidePanel);
            this.adxRibbonGroup2.Id = "adxRibbonGroup_b0a4bf15b2f5443bb1290ed6d808fecc";
            this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup2.InsertBeforeIdMso = "GroupRespond";
            this.adxRibbonGroup2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.adxRibbonGroup2.ScreenTip = "IxtafenCRM Outlook Add-In";
            this.adxRibbonGroup2.SuperTip = "IxtafenCRM Outlook Add-In";

            this.ribbtnAddEmail.Caption = "Add to IxtafenCRM";
            this.ribbtnAddEmail.Id = "adxRibbonButton_d6cd2fd8c2ad474799e73bef4c419435";
            this.ribbtnAddEmail.Image = 0;
            this.ribbtnAddEmail.ImageList = this.imageList2;
            this.ribbtnAddEmail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnAddEmail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnAddEmail.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnAddEmail.SuperTip = "Add item to IxtafenCRM";
            this.ribbtnAddEmail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnAddEmail_OnClick);

            this.ribbtnShowHideSidePanel.Caption = "Show/Hide Side Panel";
            this.ribbtnShowHideSidePanel.Id = "adxRibbonButton_d6cd2fd8c2ad474799e73bef4c34223";
            // set image to good one (images in imageList2[1] not imagelist1[4])
            this.ribbtnShowHideSidePanel.Image = 1;
            this.ribbtnShowHideSidePanel.ImageList = this.imageList2;
            this.ribbtnShowHideSidePanel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnShowHideSidePanel.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnShowHideSidePanel.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnShowHideSidePanel.SuperTip = "Show or Hide the Ixtafen Side Panel";
            this.ribbtnShowHideSidePanel.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowHideRibbonButton_OnClick);

            this.AddAppointmentRibbonTab.Caption = "Appointment";
            this.AddAppointmentRibbonTab.Controls.Add(this.adxRibbonGroup3);
            this.AddAppointmentRibbonTab.Id = "adxRibbonTab_e52ca684f45b4a8c8b7777ae600c822c";
            this.AddAppointmentRibbonTab.IdMso = "TabAppointment";
            this.AddAppointmentRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;

            this.adxRibbonGroup3.Caption = "IxtafenCRM";
            this.adxRibbonGroup3.Controls.Add(this.ribbtnAddAppointment);
            this.adxRibbonGroup3.Id = "adxRibbonGroup_48e1ab5984164fdf8e606e0cfd88f37d";
            this.adxRibbonGroup3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup3.InsertBeforeIdMso = "GroupActions";
            this.adxRibbonGroup3.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            this.adxRibbonGroup3.ScreenTip = "IxtafenCRM Outlook Add-In";
            this.adxRibbonGroup3.SuperTip = "IxtafenCRM Outlook Add-In";

            this.ribbtnAddAppointment.Caption = "Add to IxtafenCRM";
            this.ribbtnAddAppointment.Id = "adxRibbonButton_57e86b580b8e4321bb211a1932d5ca5f";
            this.ribbtnAddAppointment.Image = 0;
            this.ribbtnAddAppointment.ImageList = this.imageList2;
            this.ribbtnAddAppointment.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnAddAppointment.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            this.ribbtnAddAppointment.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnAddAppointment.SuperTip = "Add item to IxtafenCRM";
            this.ribbtnAddAppointment.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnAddAppointment_OnClick);

            this.AddTaskRibbonTab.Caption = "Task";
            this.AddTaskRibbonTab.Controls.Add(this.adxRibbonGroup4);
            this.AddTaskRibbonTab.Id = "adxRibbonTab_590a1fb05d6b40ea893122cd04d8768e";
            this.AddTaskRibbonTab.IdMso = "TabTask";
            this.AddTaskRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookTask;

            this.adxRibbonGroup4.Caption = "IxtafenCRM";
            this.adxRibbonGroup4.Controls.Add(this.ribbtnAddTask);
            this.adxRibbonGroup4.Id = "adxRibbonGroup_c8d864591fd94ef4ad73d6b4738c27dd";
            this.adxRibbonGroup4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup4.InsertBeforeIdMso = "GroupActions";
            this.adxRibbonGroup4.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookTask;
            this.adxRibbonGroup4.ScreenTip = "IxtafenCRM Outlook Add-In";
            this.adxRibbonGroup4.SuperTip = "IxtafenCRM Outlook Add-In";

            this.ribbtnAddTask.Caption = "Add to IxtafenCRM";
            this.ribbtnAddTask.Id = "adxRibbonButton_0d8a43559cc04e4a975c8c0adc73129c";
            this.ribbtnAddTask.Image = 0;
            this.ribbtnAddTask.ImageList = this.imageList2;
            this.ribbtnAddTask.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnAddTask.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookTask;
            this.ribbtnAddTask.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnAddTask.SuperTip = "Add item to IxtafenCRM";
            this.ribbtnAddTask.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnAddTask_OnClick);

            this.AddContactRibbonTab.Caption = "Contact";
            this.AddContactRibbonTab.Controls.Add(this.adxRibbonGroup5);
            this.AddContactRibbonTab.Id = "adxRibbonTab_4d4e54168e4e4f8ba400ba353012ae73";
            this.AddContactRibbonTab.IdMso = "TabContact";
            this.AddContactRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookContact;

            this.adxRibbonGroup5.Caption = "IxtafenCRM";
            this.adxRibbonGroup5.Controls.Add(this.ribbtnAddContact);
            this.adxRibbonGroup5.Id = "adxRibbonGroup_4192d6236e2943cca73672755cc98e61";
            this.adxRibbonGroup5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup5.InsertBeforeIdMso = "GroupActions";
            this.adxRibbonGroup5.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookContact;
            this.adxRibbonGroup5.ScreenTip = "IxtafenCRM Outlook Add-In";
            this.adxRibbonGroup5.SuperTip = "IxtafenCRM Outlook Add-In";

            this.ribbtnAddContact.Caption = "Add to IxtafenCRM";
            this.ribbtnAddContact.Id = "adxRibbonButton_5b317bee22d64e9aaa895e1538fa3bbc";
            this.ribbtnAddContact.Image = 0;
            this.ribbtnAddContact.ImageList = this.imageList2;
            this.ribbtnAddContact.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnAddContact.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookContact;
            this.ribbtnAddContact.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.ribbtnAddContact.SuperTip = "Add item to IxtafenCRM";
            this.ribbtnAddContact.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnAddContact_OnClick);

            this.IxtafenContextMenu.CommandBarName = "Context Menu";
            this.IxtafenContextMenu.CommandBarTag = "3384f002-e71a-47fa-a2ef-bc2730db5a74";
            this.IxtafenContextMenu.Controls.Add(this.IxtafenCommandBarButton);
            this.IxtafenContextMenu.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.IxtafenContextMenu.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.IxtafenContextMenu.Temporary = true;
            this.IxtafenContextMenu.UpdateCounter = 15;

            this.IxtafenCommandBarButton.Caption = "Add to IxtafenCRM";
            this.IxtafenCommandBarButton.ControlTag = "3829c85d-3e1a-4ea6-b5bf-6922664284b5";
            this.IxtafenCommandBarButton.Image = 1;
            this.IxtafenCommandBarButton.ImageList = this.imageList1;
            this.IxtafenCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.IxtafenCommandBarButton.OlExplorerItemTypes = AddinExpress.MSO.ADXOlExplorerItemTypes.olMailItem | AddinExpress.MSO.ADXOlExplorerItemTypes.olAppointmentItem | AddinExpress.MSO.ADXOlExplorerItemTypes.olContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.olTaskItem;
            this.IxtafenCommandBarButton.OlInspectorItemTypes = AddinExpress.MSO.ADXOlInspectorItemTypes.olAppointment | AddinExpress.MSO.ADXOlInspectorItemTypes.olContact | AddinExpress.MSO.ADXOlInspectorItemTypes.olMail | AddinExpress.MSO.ADXOlInspectorItemTypes.olTask;
            this.IxtafenCommandBarButton.OlItemTypeAction = AddinExpress.MSO.ADXOLItemTypeAction.actDisable;
            this.IxtafenCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.IxtafenCommandBarButton.Temporary = true;
            this.IxtafenCommandBarButton.UpdateCounter = 14;
            this.IxtafenCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.IxtafenCommandBarButton_Click);

            // 
            // IxtafenRibbonContextMenu
            // 
            this.IxtafenRibbonContextMenu.ContextMenuNames.AddRange(new string[] {
            "Outlook.Explorer.ContextMenuMailItem",
            "Outlook.Explorer.ContextMenuCalendarItem",
            "Outlook.Explorer.ContextMenuContactItem",
            "Outlook.Explorer.ContextMenuTaskItem",
            "Outlook.Explorer.ContextMenuMultipleItems"});
            this.IxtafenRibbonContextMenu.Controls.Add(this.IxtafenRibbonButton);
            this.IxtafenRibbonContextMenu.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.IxtafenRibbonButton.Caption = "Add to IxtafenCRM";
            this.IxtafenRibbonButton.Id = "adxRibbonButton_9c996600ed6544b5b5b9cf38ae4045ff";
            this.IxtafenRibbonButton.Image = 1;
            this.IxtafenRibbonButton.ImageList = this.imageList1;
            this.IxtafenRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.IxtafenRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.IxtafenRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.IxtafenRibbonButton_OnClick);


            this.adxOutlookEvents.ItemSend += new AddinExpress.MSO.ADXOlItemSend_EventHandler(this.adxOutlookEvents_ItemSend);
            this.adxOutlookEvents.InspectorActivate += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorActivate);
            this.adxOutlookEvents.InspectorClose += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorClose);
            this.adxOutlookEvents.ExplorerClose += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerClose);
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);


            this.HomeEmailRibbonTab.Caption = "IxtafenCRM";
            this.HomeEmailRibbonTab.Controls.Add(this.adxRibbonGroup6);
            this.HomeEmailRibbonTab.Id = "adxRibbonTab_f84a46595aa84a769d1fb16fc34e7e89";
            this.HomeEmailRibbonTab.IdMso = "TabMail";
            this.HomeEmailRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.adxRibbonGroup6.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup6.Controls.Add(this.HomeEmailRibbonButton);
            this.adxRibbonGroup6.Controls.Add(this.HomeShowHideRibbonButton);
            this.adxRibbonGroup6.Id = "adxRibbonGroup_38b0569112f241bdba2a71b531eecf4d";
            this.adxRibbonGroup6.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup6.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.HomeEmailRibbonButton.Caption = "Add to IxtafenCRM";
            this.HomeEmailRibbonButton.Id = "adxRibbonButton_1532bf892caf490982251bf22ac6a673";
            this.HomeEmailRibbonButton.Image = 0;
            this.HomeEmailRibbonButton.ImageList = this.imageList2;
            this.HomeEmailRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HomeEmailRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.HomeEmailRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.HomeEmailRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);

            this.HomeShowHideRibbonButton.Caption = "Show/Hide Side Panel";
            this.HomeShowHideRibbonButton.Id = "adxRibbonButton_1532bf892caf490982251bf22ac6a6a4";
            this.HomeShowHideRibbonButton.Image = 1;
            this.HomeShowHideRibbonButton.ImageList = this.imageList2;
            this.HomeShowHideRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HomeShowHideRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.HomeShowHideRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.HomeShowHideRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowHideRibbonButton_OnClick);

            this.HomeCalendarRibbonTab.Caption = "IxtafenCRM";
            this.HomeCalendarRibbonTab.Controls.Add(this.adxRibbonGroup7);
            this.HomeCalendarRibbonTab.Id = "adxRibbonTab_eb1549c3704f4e3d88b36990755de8f4";
            this.HomeCalendarRibbonTab.IdMso = "TabCalendar";
            this.HomeCalendarRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.adxRibbonGroup7.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup7.Controls.Add(this.HomeCalendarRibbonButton);
            this.adxRibbonGroup7.Id = "adxRibbonGroup_c117872525ff439ba2f106c348bae63b";
            this.adxRibbonGroup7.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup7.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.HomeCalendarRibbonButton.Caption = "Add to IxtafenCRM";
            this.HomeCalendarRibbonButton.Id = "adxRibbonButton_625c64ea9d6b4b8aaeb578453049a60e";
            this.HomeCalendarRibbonButton.Image = 0;
            this.HomeCalendarRibbonButton.ImageList = this.imageList2;
            this.HomeCalendarRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HomeCalendarRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.HomeCalendarRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.HomeCalendarRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);

            this.HomeTaskRibbonTab.Caption = "IxtafenCRM";
            this.HomeTaskRibbonTab.Controls.Add(this.adxRibbonGroup8);
            this.HomeTaskRibbonTab.Id = "adxRibbonTab_ac2628af20a943cdb9de6c71ee43d676";
            this.HomeTaskRibbonTab.IdMso = "TabTasks";
            this.HomeTaskRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.adxRibbonGroup8.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup8.Controls.Add(this.HomeTaskRibbonButton);
            this.adxRibbonGroup8.Id = "adxRibbonGroup_6f8760bc51ec4f13970f2fedfdbe16b8";
            this.adxRibbonGroup8.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup8.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.HomeTaskRibbonButton.Caption = "Add to IxtafenCRM";
            this.HomeTaskRibbonButton.Id = "adxRibbonButton_d26095357ed24b57a94869ac8e16743e";
            this.HomeTaskRibbonButton.Image = 0;
            this.HomeTaskRibbonButton.ImageList = this.imageList2;
            this.HomeTaskRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HomeTaskRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.HomeTaskRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.HomeTaskRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);

            this.HomeContactRibbonTab.Caption = "IxtafenCRM";
            this.HomeContactRibbonTab.Controls.Add(this.adxRibbonGroup9);
            this.HomeContactRibbonTab.Id = "adxRibbonTab_20ba3b10658e473c95154356ababa07e";
            this.HomeContactRibbonTab.IdMso = "TabContacts";
            this.HomeContactRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.adxRibbonGroup9.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup9.Controls.Add(this.HomeContactRibbonButton);
            this.adxRibbonGroup9.Id = "adxRibbonGroup_7d49fb83070845d4970de97bcd7eb12c";
            this.adxRibbonGroup9.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup9.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.HomeContactRibbonButton.Caption = "Add to IxtafenCRM";
            this.HomeContactRibbonButton.Id = "adxRibbonButton_357c86f587bb4d9e9fc198fa12afdd34";
            this.HomeContactRibbonButton.Image = 0;
            this.HomeContactRibbonButton.ImageList = this.imageList2;
            this.HomeContactRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.HomeContactRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.HomeContactRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.HomeContactRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);

            // 
            // AppointmentRibbonTab
            // 
            this.AppointmentRibbonTab.Caption = "IxtafenCRM";
            this.AppointmentRibbonTab.Context = "Outlook.TabSetAppointment";
            this.AppointmentRibbonTab.Controls.Add(this.adxRibbonGroup10);
            this.AppointmentRibbonTab.Id = "adxRibbonTab_9585d2a5ba7e409c8f7b41b84d3e0c32";
            this.AppointmentRibbonTab.IdMso = "TabAppointment";
            this.AppointmentRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup10
            // 
            this.adxRibbonGroup10.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup10.Controls.Add(this.AppointmentRibbonButton);
            this.adxRibbonGroup10.Id = "adxRibbonGroup_2b0c185bbf5a413f8eaebb9cbedb2a22";
            this.adxRibbonGroup10.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup10.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // AppointmentRibbonButton
            // 
            this.AppointmentRibbonButton.Caption = "Add to IxtafenCRM";
            this.AppointmentRibbonButton.Id = "adxRibbonButton_25d7ac74f6584797b432b787486c1868";
            this.AppointmentRibbonButton.Image = 0;
            this.AppointmentRibbonButton.ImageList = this.imageList2;
            this.AppointmentRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.AppointmentRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.AppointmentRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.AppointmentRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);
            // 
            // RecurringAppointmentRibbonTab
            // 
            this.RecurringAppointmentRibbonTab.Caption = "IxtafenCRM";
            this.RecurringAppointmentRibbonTab.Context = "Outlook.TabSetReccurringAppointment";
            this.RecurringAppointmentRibbonTab.Controls.Add(this.adxRibbonGroup11);
            this.RecurringAppointmentRibbonTab.Id = "adxRibbonTab_dd44d28a851b4b439d174653003ebc87";
            this.RecurringAppointmentRibbonTab.IdMso = "TabRecurringAppointment";
            this.RecurringAppointmentRibbonTab.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup11
            // 
            this.adxRibbonGroup11.Caption = "IxtafenCRM Add-in";
            this.adxRibbonGroup11.Controls.Add(this.RecurringAppointmentRibbonButton);
            this.adxRibbonGroup11.Id = "adxRibbonGroup_73d761d6198e4d55a0c7a392fcc5ea33";
            this.adxRibbonGroup11.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup11.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // RecurringAppointmentRibbonButton
            // 
            this.RecurringAppointmentRibbonButton.Caption = "Add to IxtafenCRM";
            this.RecurringAppointmentRibbonButton.Id = "adxRibbonButton_6132dbaf326f408aabc513f80cad6c44";
            this.RecurringAppointmentRibbonButton.Image = 0;
            this.RecurringAppointmentRibbonButton.ImageList = this.imageList2;
            this.RecurringAppointmentRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RecurringAppointmentRibbonButton.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.RecurringAppointmentRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.adxRibbonXControlSizeLarge;
            this.RecurringAppointmentRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.HomeRibbonButton_OnClick);
            // 
            // adxRibbonTab_MainIxtafen
            // 
            this.adxRibbonTab_MainIxtafen.Caption = "IxtafenCRM";
            this.adxRibbonTab_MainIxtafen.Controls.Add(this.adxRibbonGroup_MainIxtafen);
            this.adxRibbonTab_MainIxtafen.Id = "adxRibbonTab_1fad4ab56f744275adf316a0b28218c3";
            this.adxRibbonTab_MainIxtafen.InsertBeforeIdMso = "HelpTab";
            this.adxRibbonTab_MainIxtafen.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup_MainIxtafen
            // 
            this.adxRibbonGroup_MainIxtafen.Caption = "Ixtafen Technologies";
            this.adxRibbonGroup_MainIxtafen.Controls.Add(this.adxRibbonButton_MainAdd);
            this.adxRibbonGroup_MainIxtafen.Controls.Add(this.adxRibbonButton_MainSettings);
            this.adxRibbonGroup_MainIxtafen.Controls.Add(this.adxRibbonButton_MainAbout);
            this.adxRibbonGroup_MainIxtafen.Controls.Add(this.adxRibbonButton_MainSidePanel);
            this.adxRibbonGroup_MainIxtafen.Id = "adxRibbonGroup_c6bf4cbfcc874288a311a227386e08bd";
            this.adxRibbonGroup_MainIxtafen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup_MainIxtafen.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;

            this.adxRibbonButton_MainAdd.Caption = "Add to IxtafenCRM";
            this.adxRibbonButton_MainAdd.Id = "adxRibbonButton_5b7db9108fa7449daecfbe4852d5374f";
            this.adxRibbonButton_MainAdd.Image = 1;
            this.adxRibbonButton_MainAdd.ImageList = this.imageList1;
            this.adxRibbonButton_MainAdd.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_MainAdd.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton_MainAdd.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_MainAdd_OnClick);

            this.adxRibbonButton_MainSettings.Caption = "Settings";
            this.adxRibbonButton_MainSettings.Id = "adxRibbonButton_7219b9a147ad4ac7a98f4dd3d58a96c5";
            this.adxRibbonButton_MainSettings.Image = 2;
            this.adxRibbonButton_MainSettings.ImageList = this.imageList1;
            this.adxRibbonButton_MainSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_MainSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton_MainSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_MainSettings_OnClick);

            this.adxRibbonButton_MainAbout.Caption = "About";
            this.adxRibbonButton_MainAbout.Id = "adxRibbonButton_657bbe31e0df43e78bb2ade4b12205c4";
            this.adxRibbonButton_MainAbout.Image = 0;
            this.adxRibbonButton_MainAbout.ImageList = this.imageList1;
            this.adxRibbonButton_MainAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_MainAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton_MainAbout.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_MainAbout_OnClick);

            this.adxRibbonButton_MainSidePanel.Caption = "Show/Hide Side Panel";
            this.adxRibbonButton_MainSidePanel.Id = "adxRibbonButton_7219b9a147ad4ac7aa3d4dd3d58a96c5";
            this.adxRibbonButton_MainSidePanel.Image = 4;
            this.adxRibbonButton_MainSidePanel.ImageList = this.imageList1;
            this.adxRibbonButton_MainSidePanel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_MainSidePanel.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton_MainSidePanel.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowHideRibbonButton_OnClick);
            // 
            // adxOlFormsManager1
            // 
            this.adxOlFormsManager1.Items.Add(this.adxOlFormsCollectionItem1);
            this.adxOlFormsManager1.SetOwner(this);
            // 
            // adxOlFormsCollectionItem1
            // 
            this.adxOlFormsCollectionItem1.Cached = AddinExpress.OL.ADXOlCachingStrategy.OneInstanceForAllFolders;
            this.adxOlFormsCollectionItem1.ExplorerItemTypes = AddinExpress.OL.ADXOlExplorerItemTypes.olMailItem;
            this.adxOlFormsCollectionItem1.ExplorerLayout = AddinExpress.OL.ADXOlExplorerLayout.DockRight;
            this.adxOlFormsCollectionItem1.FormClassName = "ZennoRel.SidePanel";
            this.adxOlFormsCollectionItem1.InspectorAllowedDropRegions = AddinExpress.OL.ADXOlInspectorAllowedDropRegions.TopSubpane;
            this.adxOlFormsCollectionItem1.InspectorItemTypes = AddinExpress.OL.ADXOlInspectorItemTypes.olMail;
            this.adxOlFormsCollectionItem1.InspectorLayout = AddinExpress.OL.ADXOlInspectorLayout.TopSubpane;
            this.adxOlFormsCollectionItem1.InspectorMode = AddinExpress.OL.ADXOlInspectorMode.Read;
            this.adxOlFormsCollectionItem1.IsMinimizedStateAllowed = false;
            // 
            // AddinModule
            // 
            this.AddinName = "ZennoRel";
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;

            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
            this.OnError += new AddinExpress.MSO.ADXError_EventHandler(this.AddinModule_OnError);

        }
        #endregion
    }
}
