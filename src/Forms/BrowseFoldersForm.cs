/*
 * Lets the user pick an Outlook folder of the kind named by Type from a tree of Exchange stores.
 * Load adds one root node per Exchange store, each with a placeholder child. Expanding a root
 * swaps the placeholder for the store's whole folder tree, built recursively. It also adds the
 * store's default calendar, contacts and tasks folders when they are not direct children of the
 * root. Selecting a node records the Outlook folder and a FolderModel. OK closes the dialog only
 * when the folder's default message class matches Type. A node whose EntryID equals
 * SelectedEntryId is selected after expansion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Models;
namespace ZennoRel.Forms;

public class BrowseFoldersForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TreeView tvFolders;
    private System.Windows.Forms.ImageList tvImageList;

    /// <summary>
    /// Must be set before the form loads; Load, BeforeExpand and the error paths all read it.
    /// </summary>
    internal AddinModule ParentApplication { get; set; }

    public Folder SelectedFolder { get; set; }
    /// <summary>
    /// EntryID to preselect: any node built during expansion with this ID becomes SelectedNode.
    /// </summary>
    public string SelectedEntryId { get; set; }

    public FolderModel Folder { get; set; }

    private TreeNode SelectedNode { get; set; }
    /// <summary>
    /// The folder kind that OK accepts, compared against the selected folder's default message
    /// class.
    /// </summary>
    public FolderType Type { get; set; }
    public BrowseFoldersForm()
    {
        InitializeComponent();
    }

    private void BrowseFoldersForm_Load(object sender, EventArgs e)
    {
        try
        {
            tvFolders.ImageList = tvImageList;
            NameSpace nameSpace = ParentApplication.OutlookApp.GetNamespace("MAPI");
            // Outlook collections are 1-based, hence the run from 1 to Count.
            for (int i = 1; i < nameSpace.Stores.Count + 1; i++)
            {
                // Non-Exchange stores are skipped here and again during expansion.
                if (nameSpace.Stores[i].ExchangeStoreType == OlExchangeStoreType.olNotExchange)
                {
                    continue;
                }
                MAPIFolder rootFolder = nameSpace.Stores[i].GetRootFolder();
                tvFolders.Nodes.Add(rootFolder.Name);
                TreeNode treeNode = tvFolders.Nodes[tvFolders.Nodes.Count - 1];
                treeNode.Tag = rootFolder;
                // The placeholder gives the root an expand glyph. BeforeExpand recognises it by
                // the text and tag "temp" and loads the real folders on first expansion.
                TreeNode treeNode2 = new TreeNode("temp");
                treeNode2.Tag = "temp";
                treeNode.Nodes.Add(treeNode2);
            }
        }
        catch (System.Exception ex)
        {
            ParentApplication.ShowErrorForm(ex);
        }
    }

    /// <summary>
    /// Adds a default folder that was missing from the root's direct children under parentNode,
    /// with its full subtree built through GetChildNodes.
    /// </summary>
    private void AddDefaultFolders(TreeNode parentNode, Folder folder)
    {
        TreeNode treeNode = new TreeNode(folder.Name);
        SetNodeImage(treeNode, folder.DefaultMessageClass);
        treeNode.Tag = folder;

        if (SelectedEntryId == folder.EntryID)
        {
            SelectedNode = treeNode;
        }

        foreach (object folder2 in folder.Folders)
        {
            if (folder2 is Folder)
            {
                treeNode.Nodes.Add(GetChildNodes((Folder)folder2));
            }
        }
        parentNode.Nodes.Add(treeNode);
    }

    /// <summary>
    /// Builds a folder's whole subtree depth first, so every level below an expanded root is loaded
    /// in one pass.
    /// </summary>
    private TreeNode GetChildNodes(Folder folder)
    {
        TreeNode treeNode = new TreeNode(folder.Name);
        _ = folder.Items;

        SetNodeImage(treeNode, folder.DefaultMessageClass);
        treeNode.Tag = folder;

        if (SelectedEntryId == folder.EntryID)
        {
            SelectedNode = treeNode;
        }

        foreach (object folder2 in folder.Folders)
        {
            if (folder2 is Folder)
            {
                treeNode.Nodes.Add(GetChildNodes((Folder)folder2));
            }
        }

        return treeNode;
    }

    /// <summary>
    /// Index 1 marks contacts, 2 appointments and 3 tasks, matching the image list keys; any other
    /// class keeps the node's default image.
    /// </summary>
    private void SetNodeImage(TreeNode node, string messageClass)
    {
        if (messageClass == "IPM.Contact")
        {
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
        }
        else if (messageClass == "IPM.Appointment")
        {
            node.ImageIndex = 2;
            node.SelectedImageIndex = 2;
        }
        else if (messageClass == "IPM.Task")
        {
            node.ImageIndex = 3;
            node.SelectedImageIndex = 3;
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            // OK is enabled on any selection; the folder kind is checked only when OK is clicked.
            btnOK.Enabled = true;
            SelectedFolder = (Folder)tvFolders.SelectedNode.Tag;
            if (SelectedFolder != null)
            {
                // Refreshed only for a non-null folder, so a null selection keeps the previous
                // model.
                Folder = new FolderModel
                {
                    FolderName = tvFolders.SelectedNode.Text,
                    EntryId = SelectedFolder.EntryID
                };
            }
        }
        catch (System.Exception ex)
        {
            ParentApplication.ShowErrorForm(ex);
        }
    }

    /// <summary>
    /// True only when the class matches Type exactly: for example, "IPM.Contact" with Type
    /// Appointments returns false, and mail folders always return false.
    /// </summary>
    private bool CheckFolderType()
    {
        switch (SelectedFolder.DefaultMessageClass)
        {
            case "IPM.Contact":
                if (Type == FolderType.Contacts)
                {
                    return true;
                }
                break;
            case "IPM.Appointment":
                if (Type == FolderType.Appointments)
                {
                    return true;
                }
                break;
            case "IPM.Task":
                if (Type == FolderType.Tasks)
                {
                    return true;
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Any Type other than Contacts or Appointments reads as "a task".
    /// </summary>
    private string GetFolderTypeString()
    {
        switch (Type)
        {
            case FolderType.Contacts:
                return "a contact";
            case FolderType.Appointments:
                return "an appointment";
            default:
                return "a task";
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        tvFolders.Select();
        // A missing or mismatched folder keeps the dialog open after the message.
        if (SelectedFolder == null || !CheckFolderType())
        {
            MessageBoxForm messageBoxForm = new MessageBoxForm();
            messageBoxForm.Message = "Please select " + GetFolderTypeString() + " folder.";
            messageBoxForm.ShowDialog();
        }
        else
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
        // Proceeds only when the node's sole child is the placeholder, so each root is loaded once
        // and nodes built with real children return at once.
        if (e.Node.Nodes.Count != 1 || !(e.Node.Nodes[0].Text == "temp") || !(e.Node.Nodes[0].Tag.ToString() == "temp"))
        {
            return;
        }

        Cursor.Current = Cursors.WaitCursor;
        for (int num = e.Node.Nodes.Count - 1; num >= 0; num--)
        {
            e.Node.Nodes[num].Remove();
        }

        NameSpace nameSpace = ParentApplication.OutlookApp.GetNamespace("MAPI");
        // The expanded node's folder is resolved by entry and store id and compared below with
        // each store's root folder.
        MAPIFolder mapiFolder = nameSpace.GetFolderFromID(((Folder)e.Node.Tag).EntryID, ((Folder)e.Node.Tag).StoreID);
        for (int i = 1; i < nameSpace.Stores.Count + 1; i++)
        {
            Store store = nameSpace.Stores[i];
            if (store.ExchangeStoreType == OlExchangeStoreType.olNotExchange)
            {
                continue;
            }

            // Public folder stores have no default calendar, contacts or tasks folders, so those
            // are neither looked up nor added.
            bool flag = store.ExchangeStoreType == OlExchangeStoreType.olExchangePublicFolder;
            MAPIFolder mapiFolder2 = null;
            MAPIFolder mapiFolder3 = null;
            MAPIFolder mapiFolder4 = null;
            if (!flag)
            {
                mapiFolder2 = store.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                mapiFolder3 = store.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                mapiFolder4 = store.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
            }
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            // Only the store that owns the expanded node is processed; the default folders above
            // are fetched before this check.
            if (!(store.StoreID == ((Folder)e.Node.Tag).StoreID))
            {
                continue;
            }

            MAPIFolder rootFolder = store.GetRootFolder();
            // The expanded node must be the root of that store.
            if (!(rootFolder.EntryID == mapiFolder.EntryID))
            {
                continue;
            }

            foreach (Folder folder in rootFolder.Folders)
            {
                TreeNode treeNode = new TreeNode(folder.Name);
                // A default folder counts as present when a direct child matches it by both name
                // and EntryID. If the calendar is such a child, flag2 becomes true and it is not
                // added a second time.
                if (mapiFolder2 != null && folder.Name == mapiFolder2.Name && folder.EntryID == mapiFolder2.EntryID)
                {
                    flag2 = true;
                }

                if (mapiFolder3 != null && folder.Name == mapiFolder3.Name && folder.EntryID == mapiFolder3.EntryID)
                {
                    flag3 = true;
                }

                if (mapiFolder4 != null && folder.Name == mapiFolder4.Name && folder.EntryID == mapiFolder4.EntryID)
                {
                    flag4 = true;
                }

                SetNodeImage(treeNode, folder.DefaultMessageClass);
                treeNode.Tag = folder;
                if (SelectedEntryId == folder.EntryID)
                {
                    SelectedNode = treeNode;
                }

                foreach (object folder2 in folder.Folders)
                {
                    if (folder2 is Folder)
                    {
                        treeNode.Nodes.Add(GetChildNodes((Folder)folder2));
                    }
                }
                e.Node.Nodes.Add(treeNode);
            }

            // Missing default folders are added after the listed children, so they appear last.
            if (!flag2 && !flag)
            {
                AddDefaultFolders(e.Node, (Folder)mapiFolder2);
            }
            if (!flag3 && !flag)
            {
                AddDefaultFolders(e.Node, (Folder)mapiFolder3);
            }
            if (!flag4 && !flag)
            {
                AddDefaultFolders(e.Node, (Folder)mapiFolder4);
            }
            // SelectedNode may come from the listing, the default folders or a subtree, and it
            // persists across expansions.
            if (SelectedNode != null)
            {
                tvFolders.SelectedNode = SelectedNode;
            }

            tvFolders.Select();
        }

        Cursor.Current = Cursors.Default;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseFoldersForm));
        btnCancel = new System.Windows.Forms.Button();
        btnOK = new System.Windows.Forms.Button();
        tvFolders = new System.Windows.Forms.TreeView();
        tvImageList = new System.Windows.Forms.ImageList(components);
        SuspendLayout();
        btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25f);
        btnCancel.Location = new System.Drawing.Point(253, 265);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(56, 21);
        btnCancel.TabIndex = 0;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new System.EventHandler(btnCancel_Click);
        btnOK.Enabled = false;
        btnOK.Font = new System.Drawing.Font("Tahoma", 8.25f);
        btnOK.Location = new System.Drawing.Point(192, 265);
        btnOK.Margin = new System.Windows.Forms.Padding(2);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(56, 21);
        btnOK.TabIndex = 1;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += new System.EventHandler(btnOK_Click);
        tvFolders.Location = new System.Drawing.Point(9, 10);
        tvFolders.Margin = new System.Windows.Forms.Padding(2);
        tvFolders.Name = "tvFolders";
        tvFolders.Size = new System.Drawing.Size(301, 251);
        tvFolders.TabIndex = 2;
        tvFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(tvFolders_BeforeExpand);
        tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvFolders_AfterSelect);
        tvImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("tvImageList.ImageStream");
        tvImageList.TransparentColor = System.Drawing.Color.Transparent;
        tvImageList.Images.SetKeyName(0, "folder.png");
        tvImageList.Images.SetKeyName(1, "vcard.png");
        tvImageList.Images.SetKeyName(2, "calendar.png");
        tvImageList.Images.SetKeyName(3, "clipboard.png");
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        ClientSize = new System.Drawing.Size(318, 296);
        Controls.Add(tvFolders);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(2);
        Name = "BrowseFoldersForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Outlook Folders";
        Load += new System.EventHandler(BrowseFoldersForm_Load);
        ResumeLayout(false);
    }
}
