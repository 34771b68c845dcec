// Stand-in for the add-in host framework's ribbon controls (AddinExpress.MSO): plain components the host can click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public interface IRibbonControl
    {
        object Context { get; }
    }

    internal class StubRibbonControl : IRibbonControl
    {
        public StubRibbonControl(object context)
        {
            Context = context;
        }

        public object Context { get; }
    }

    [Flags]
    public enum ADXRibbons
    {
        msrOutlookMailRead = 1,
        msrOutlookMailCompose = 2,
        msrOutlookAppointment = 4,
        msrOutlookContact = 8,
        msrOutlookTask = 16,
        msrOutlookExplorer = 32
    }

    /// <summary>
    /// Only the large size is defined in this stub, while Add-in Express's ADXRibbonXControlSize
    /// also has a regular size.
    /// </summary>
    public enum ADXRibbonXControlSize
    {
        adxRibbonXControlSizeLarge = 1
    }

    public class ADXRibbonControlCollection : CollectionBase
    {
        public ADXRibbonComponent this[int index] => (ADXRibbonComponent)List[index];

        public int Add(ADXRibbonComponent control)
        {
            return List.Add(control);
        }
    }

    public class ADXRibbonContextMenuNames : List<string>
    {
    }

    public abstract class ADXRibbonComponent : Component
    {
        protected ADXRibbonComponent(IContainer container)
        {
            container?.Add(this);
        }

        public string Caption { get; set; }

        public string Id { get; set; }

        public bool Visible { get; set; } = true;

        public ADXRibbons Ribbons { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonComponent
    {
        public ADXRibbonTab(IContainer container) : base(container)
        {
        }

        public string Context { get; set; }

        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();

        public string IdMso { get; set; }

        public string InsertBeforeIdMso { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonComponent
    {
        public ADXRibbonGroup(IContainer container) : base(container)
        {
        }

        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();

        public Color ImageTransparentColor { get; set; }

        public string InsertBeforeIdMso { get; set; }

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }
    }

    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer container) : base(container)
        {
        }

        public bool Enabled { get; set; } = true;

        public int Image { get; set; } = -1;

        public ImageList ImageList { get; set; }

        public Color ImageTransparentColor { get; set; }

        public ADXRibbonXControlSize Size { get; set; }

        public string SuperTip { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        // Host program: the user clicked the button in the given explorer or inspector.
        public void PerformClick(object context)
        {
            ADXAddinModule.StubInvoke(null, () => OnClick?.Invoke(this, new StubRibbonControl(context), false));
        }
    }

    public class ADXRibbonContextMenu : ADXRibbonComponent
    {
        public ADXRibbonContextMenu(IContainer container) : base(container)
        {
        }

        public ADXRibbonContextMenuNames ContextMenuNames { get; } = new ADXRibbonContextMenuNames();

        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();
    }
}
