// Stand-in for the add-in host framework's command bars and their buttons (AddinExpress.MSO).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXClick_EventHandler(object sender);

    public enum ADXMsoButtonStyle
    {
        adxMsoButtonIconAndCaption
    }

    [Flags]
    public enum ADXOlExplorerItemTypes
    {
        olMailItem = 1,
        olAppointmentItem = 2,
        olContactItem = 4,
        olTaskItem = 8
    }

    [Flags]
    public enum ADXOlInspectorItemTypes
    {
        olMail = 1,
        olAppointment = 2,
        olContact = 4,
        olTask = 8
    }

    public enum ADXOLItemTypeAction
    {
        actDisable
    }

    public class ADXCommandBarControlCollection : CollectionBase
    {
        public ADXCommandBarControl this[int index] => (ADXCommandBarControl)List[index];

        public int Add(ADXCommandBarControl control)
        {
            return List.Add(control);
        }
    }

    /// <summary>
    /// In this stub a command bar only stores its settings and never adds anything to Office's user
    /// interface, unlike Add-in Express, which builds the bar in the host.
    /// </summary>
    public class ADXCommandBar : Component
    {
        public ADXCommandBar(IContainer container)
        {
            container?.Add(this);
        }

        public string CommandBarName { get; set; }

        public string CommandBarTag { get; set; }

        public ADXCommandBarControlCollection Controls { get; } = new ADXCommandBarControlCollection();

        public bool Temporary { get; set; }

        public int UpdateCounter { get; set; }

        public bool Visible { get; set; } = true;

        public bool UseForRibbon { get; set; }
    }

    public class ADXContextMenu : ADXCommandBar
    {
        public ADXContextMenu(IContainer container) : base(container)
        {
        }

        public ADXOfficeHostApp SupportedApp { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }
    }

    public class ADXOlInspectorCommandBar : ADXCommandBar
    {
        public ADXOlInspectorCommandBar(IContainer container) : base(container)
        {
        }
    }

    public abstract class ADXCommandBarControl : Component
    {
        protected ADXCommandBarControl(IContainer container)
        {
            container?.Add(this);
        }

        public bool Visible { get; set; } = true;
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer container) : base(container)
        {
        }

        public int BeforeID { get; set; }

        public string Caption { get; set; }

        public string ControlTag { get; set; }

        public int Image { get; set; } = -1;

        public ImageList ImageList { get; set; }

        public Color ImageTransparentColor { get; set; }

        public ADXOlExplorerItemTypes OlExplorerItemTypes { get; set; }

        public ADXOlInspectorItemTypes OlInspectorItemTypes { get; set; }

        public ADXOLItemTypeAction OlItemTypeAction { get; set; }

        public ADXMsoButtonStyle Style { get; set; }

        public bool Temporary { get; set; }

        public int UpdateCounter { get; set; }

        public event ADXClick_EventHandler Click;

        // Host program: the user clicked the button.
        public void PerformClick()
        {
            ADXAddinModule.StubInvoke(null, () => Click?.Invoke(this));
        }
    }
}
