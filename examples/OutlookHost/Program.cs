// Does Outlook's part for the add-in and no more: builds the stand-in Outlook session from an item file,
// loads the add-in (AddinModule) through the Add-in Express stand-in and shows one small window with the
// current folder's items and a button for each visible ribbon or context-menu control of the add-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Application = System.Windows.Forms.Application;

namespace OutlookHost
{
    /// <summary>
    /// The controls are static fields so that MainWindow, Refresh, Selected and the button lambdas
    /// all work on the same instances.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Declared before explorer because static initializers run in text order, and explorer is
        /// taken from this session.
        /// </summary>
        static readonly OutlookApplication app = new OutlookApplication("John Smith", "jsmith@example.com");
        /// <summary>
        /// Cast to StubExplorer because the window sets CurrentFolder and calls Select on it.
        /// </summary>
        static readonly StubExplorer explorer = (StubExplorer)app.ActiveExplorer();
        static readonly ComboBox folders = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        /// <summary>
        /// MultiExtended allows several selected items; Refresh copies explorer.Selection back into
        /// it.
        /// </summary>
        static readonly ListBox list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
        static readonly FlowLayoutPanel addinButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        static readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 20 };
        static readonly TextBox to = new TextBox { Width = 140, Text = "alice@acme.example" };
        /// <summary>
        /// Fed to Apply as a "Property: value" line, so it only works when the open item's type has
        /// an End property that accepts an invariant-culture date.
        /// </summary>
        static readonly TextBox edit = new TextBox { Width = 200, Text = "End: 2030-05-14 11:30" };
        /// <summary>
        /// Set by LoadItems; every later "Attachment:" line, including one typed into the edit box,
        /// is resolved against it.
        /// </summary>
        static string itemDir;
        static ZennoRel.AddinModule module;
        /// <summary>
        /// Set while Refresh rebuilds the list, because Clear and SetSelected raise
        /// SelectedIndexChanged and would push a partial selection back into the explorer.
        /// </summary>
        static bool refreshing;

        [STAThread]
        public static void Main(string[] args)
        {
            // Exactly one argument, the item file, is accepted; anything else prints usage and
            // exits.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono OutlookHost.exe ITEMFILE");
                return;
            }
            // Installed before the add-in starts, so continuations the add-in posts from this
            // thread during startup already go through MonoSafeContext.
            MonoSafeContext.Install();
            // Items are in their folders before StubStartup, so the add-in sees a filled session
            // from the start.
            LoadItems(args[0]);
            module = new ZennoRel.AddinModule();
            module.StubStartup(app);
            // Built after startup, because MainWindow ends in Refresh, which reads the module's
            // components.
            Form window = MainWindow();
            // Outlook stays up when an add-in throws: what the add-in leaves unhandled on this thread (under Mono
            // also a timer's tick, which raises no ThreadException) shows as a message, and the window runs on.
            while (true)
            {
                try
                {
                    Application.Run(window);
                    // A normal close of the window ends the loop; after an exception
                    // Application.Run is started again with the same window.
                    break;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Outlook (stand-in)");
                }
            }
        }

        // Blocks of "Property: value" lines under [mail], [appointment], [task] or [contact]; "folder:" names a default folder.
        static void LoadItems(string path)
        {
            // The item being built; it is only added to a folder when the next header line
            // arrives.
            StubItem item = null;
            // Null means the item goes to its own Parent folder.
            MAPIFolder folder = null;
            itemDir = Path.GetDirectoryName(Path.GetFullPath(path));
            // The "[end]" sentinel is a header line, so it flushes the last item; it is not a
            // known type, so nothing is built after it.
            foreach (string raw in File.ReadAllLines(path).Append("[end]"))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("["))
                {
                    // Example: "[mail]" sets the Inbox, "folder: Drafts" overrides it, and the
                    // next header adds the mail to Drafts.
                    if (item != null) app.AddItem(folder ?? (MAPIFolder)item.Parent, item);
                    var types = new Dictionary<string, OlItemType> { ["[mail]"] = OlItemType.olMailItem, ["[appointment]"] = OlItemType.olAppointmentItem, ["[task]"] = OlItemType.olTaskItem, ["[contact]"] = OlItemType.olContactItem };
                    // An unknown header leaves item null, so its block produces no item.
                    item = types.ContainsKey(line) ? (StubItem)app.CreateItem(types[line]) : null;
                    // Only mail gets a default folder here; other kinds fall back to their Parent
                    // unless a "folder:" line names one.
                    folder = line == "[mail]" ? app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox) : null;
                    continue;
                }
                if (line.StartsWith("folder:", StringComparison.OrdinalIgnoreCase))
                {
                    // Substring(7) skips "folder:"; FolderByName throws when the name matches no
                    // default folder.
                    folder = FolderByName(line.Substring(7).Trim());
                    continue;
                }
                Apply(item, line);
            }
        }

        // One "Property: value" line on an item; "Attachment: path" attaches a file (a relative path from the
        // item file's folder) and "Recipient: address" adds a recipient (an appointment's attendee).
        static void Apply(StubItem item, string line)
        {
            // Only the first colon splits, so values may contain colons: "End: 2030-05-14 11:30"
            // gives key "End" and value "2030-05-14 11:30".
            int colon = line.IndexOf(':');
            if (colon < 0) throw new FormatException("Expected \"Property: value\": " + line);
            // A literal backslash-n in the value becomes CRLF, so a multi-line body fits on one
            // line.
            string key = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim().Replace("\\n", "\r\n");
            // Path.Combine keeps an absolute path as it is and puts a relative one under itemDir.
            if (key.Equals("Attachment", StringComparison.OrdinalIgnoreCase)) item.Attachments.Add(Path.Combine(itemDir, value));
            else if (key.Equals("Recipient", StringComparison.OrdinalIgnoreCase)) item.Recipients.Add(value);
            else
            {
                // Looked up by exact, case-sensitive name on the item's runtime type, so subclass
                // properties are found too.
                var property = item.GetType().GetProperty(key) ?? throw new FormatException("No property " + key);
                // Enum values are parsed by member name, such as "olImportanceHigh"; other values
                // go through ChangeType with the invariant culture, so numbers use "." and dates
                // use invariant formats.
                property.SetValue(item, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value)
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// This order is the combo box order, and index 0 (Inbox) is shown first.
        /// </summary>
        static readonly OlDefaultFolders[] DefaultFolders = { OlDefaultFolders.olFolderInbox, OlDefaultFolders.olFolderSentMail, OlDefaultFolders.olFolderOutbox,
            OlDefaultFolders.olFolderDrafts, OlDefaultFolders.olFolderCalendar, OlDefaultFolders.olFolderContacts, OlDefaultFolders.olFolderTasks, OlDefaultFolders.olFolderDeletedItems };

        static MAPIFolder FolderByName(string name)
        {
            // Case-insensitive match on the folder's display name; First throws when none matches.
            return DefaultFolders.Select(f => app.Session.GetDefaultFolder(f)).First(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        static Form MainWindow()
        {
            var form = new Form { Text = "Outlook (stand-in)", Width = 1100, Height = 440 };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            folders.Items.AddRange(DefaultFolders.Select(f => app.Session.GetDefaultFolder(f).Name).ToArray());
            // Set before the handler below is attached, so building the window does not trigger a
            // folder change.
            folders.SelectedIndex = 0;
            folders.SelectedIndexChanged += (s, e) => Act(() => explorer.CurrentFolder = FolderByName((string)folders.SelectedItem));
            top.Controls.Add(folders);
            top.Controls.Add(HostButton("Open", () => Selected().FirstOrDefault()?.Display()));
            // Uses the first selected item, otherwise the open one; anything that is not a mail
            // does nothing.
            top.Controls.Add(HostButton("Forward", () => ((Selected().FirstOrDefault() ?? Open()) as MailItem)?.Forward()?.Display()));
            top.Controls.Add(HostButton("Send", () =>
            {
                object item = Open();
                // Only an unsent mail, or an appointment that is a meeting, is sent; any other
                // open item is left alone.
                if (item is MailItem mail && !mail.Sent) mail.Send();
                else if (item is AppointmentItem meeting && meeting.MeetingStatus == OlMeetingStatus.olMeeting) meeting.Send();
            }));
            top.Controls.Add(HostButton("Close item", () => app.ActiveInspector()?.Close(OlInspectorClose.olDiscard)));
            top.Controls.Add(HostButton("New mail to:", () =>
            {
                var mail = (MailItem)app.CreateItem(OlItemType.olMailItem);
                mail.To = to.Text;
                mail.Subject = "New message";
                mail.Display();
            }));
            top.Controls.Add(to);
            // OpenItem throws when nothing is open, and Act shows that as a message.
            top.Controls.Add(HostButton("Set on item:", () => Apply(OpenItem(), edit.Text)));
            top.Controls.Add(edit);
            top.Controls.Add(HostButton("Save item", () => OpenItem().Save()));
            list.SelectedIndexChanged += (s, e) =>
            {
                // Skipped during Refresh; otherwise the list selection becomes the explorer's
                // selection.
                if (!refreshing) Act(() => explorer.Select(Selected().Cast<object>().ToArray()));
            };
            list.DoubleClick += (s, e) => Act(() => Selected().FirstOrDefault()?.Display());
            // The Fill list is added first so that the top and bottom bars take their space before
            // it fills the rest.
            form.Controls.Add(list);
            form.Controls.Add(top);
            form.Controls.Add(addinButtons);
            form.Controls.Add(status);
            // The add-in is shut down when the window closes.
            form.FormClosed += (s, e) => module.StubShutdown();
            Refresh();
            return form;
        }

        static Button HostButton(string text, System.Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            // Every host button goes through Act, so errors are shown and the view is refreshed
            // after each click.
            button.Click += (s, e) => Act(action);
            return button;
        }

        static object Open()
        {
            return app.ActiveInspector()?.CurrentItem;
        }

        static StubItem OpenItem()
        {
            // A null open item passes the cast and reaches the throw; an object that is not a
            // StubItem fails the cast instead.
            return (StubItem)Open() ?? throw new InvalidOperationException("No item is open.");
        }

        static IEnumerable<StubItem> Selected()
        {
            return list.SelectedItems.Cast<Entry>().Select(entry => entry.Item);
        }

        // Runs a user action; what the add-in does not handle itself shows as a message.
        static void Act(System.Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Outlook (stand-in)");
            }
            // Runs after both success and failure, so the list and add-in buttons always reflect
            // what the action changed.
            Refresh();
        }

        // Lists the current folder's items (keeping the explorer's selection) and the add-in's visible controls.
        static void Refresh()
        {
            refreshing = true;
            list.Items.Clear();
            foreach (StubItem item in explorer.CurrentFolder.Items)
            {
                list.Items.Add(new Entry(item));
            }
            foreach (object item in explorer.Selection)
            {
                // Items are matched by reference; selected items outside the current folder are
                // skipped.
                int index = list.Items.Cast<Entry>().ToList().FindIndex(entry => entry.Item == item);
                if (index >= 0) list.SetSelected(index, true);
            }
            refreshing = false;
            // Rebuilt on every refresh, so controls the add-in hides or shows appear as they
            // change.
            addinButtons.Controls.Clear();
            foreach (IComponent component in module.GetContainer().Components)
            {
                if (component is ADXRibbonButton ribbon && ribbon.Visible)
                {
                    // Label example: msrOutlookExplorer with caption "Log" shows "Explorer: Log".
                    // Explorer ribbons get the explorer; others get the active inspector, or the
                    // explorer when none is open, since ?? binds tighter than ?:.
                    addinButtons.Controls.Add(HostButton(ribbon.Ribbons.ToString().Replace("msrOutlook", "") + ": " + ribbon.Caption,
                        () => ribbon.PerformClick(ribbon.Ribbons == ADXRibbons.msrOutlookExplorer ? explorer : (object)app.ActiveInspector() ?? explorer)));
                }
                else if (component is ADXCommandBarButton bar && bar.Visible)
                {
                    addinButtons.Controls.Add(HostButton("CommandBar: " + bar.Caption, () => bar.PerformClick()));
                }
            }
            Inspector inspector = app.ActiveInspector();
            status.Text = inspector == null ? "No item open" : "Open: " + inspector.Caption;
        }

        class Entry
        {
            public readonly StubItem Item;

            public Entry(StubItem item)
            {
                Item = item;
            }

            public override string ToString()
            {
                // The ListBox shows this text; "StubAppointmentItem" becomes "Appointment".
                string kind = Item.GetType().Name.Replace("Stub", "").Replace("Item", "");
                // Mail shows its sender address, a contact its full name, other kinds nothing.
                string who = (Item as StubMailItem)?.SenderEmailAddress ?? (Item as StubContactItem)?.FullName ?? "";
                return kind + "   " + who + "   " + Item.Subject;
            }
        }
    }
}
