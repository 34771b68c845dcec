/*
 * A form fades in when it loads and, when closed, fades out rather than vanishing. One 100 ms
 * timer drives both phases, and _showing picks the direction. The Closing handler cancels an
 * ordinary close, saves DialogResult and restarts the timer. Once EndTime has passed, the timer
 * lowers opacity to zero and then closes for real, with _forceClose set. ForceClose closes at once
 * with no fade.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace ZennoRel.Common
{
    public class TransparentDialog : Form
    {
        private System.ComponentModel.IContainer _components;

        private System.Windows.Forms.Timer _timer;

        private bool _forceClose;

        private bool _showing = true;

        private DialogResult _originalDialogResult;

        /// <summary>
        /// Defaults to 20 seconds after construction, so unless SetEndTime is called, a close
        /// request leaves the form visible until then.
        /// </summary>
        private DateTime EndTime = DateTime.Now.AddSeconds(20);

        private readonly bool _disposeAtEnd;

        public TransparentDialog()
        {
            InitializeComponents();

        }

        public TransparentDialog(bool disposeAtEnd)
        {
            _disposeAtEnd = disposeAtEnd;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            _components = new System.ComponentModel.Container();
            _timer = new Timer(_components);
            _timer.Interval = 100;
            SuspendLayout();

            _timer.Tick += this.Animate;
            this.Load += new EventHandler(this.TransparentDialog_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(TransparentDialog_Closing);

            ResumeLayout(false);
            PerformLayout();
        }

        internal void ForceClose()
        {

            // Stopping the timer first keeps a pending tick from touching the form during the
            // close.
            _timer.Stop();
            _forceClose = true;
            Close();
            if (_disposeAtEnd)
            {
                Dispose();
            }
        }

        internal void SetEndTime(DateTime endTime)
        {
            EndTime = endTime;
        }

        void TransparentDialog_Load(object sender, EventArgs e)
        {
            Opacity = 0;
            _showing = true;
            _timer.Start();
        }

        void TransparentDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var st = new StackTrace();
            var sfs = st.GetFrames();

            // If no method named Close appears on the current call stack, the close goes ahead
            // without fading.
            bool closeFromError = !sfs.Any(x => x.GetMethod().Name == "Close");

            if (closeFromError) _forceClose = true;
            if (!_forceClose)
            {
                // The result is kept here because the close is cancelled, and it is restored when
                // the real close follows.
                _originalDialogResult = DialogResult;
                e.Cancel = true;
                _showing = false;
                _timer.Start();
            }
            else
            {
                DialogResult = _originalDialogResult;
            }
        }

        void Animate(object sender, EventArgs e)
        {
            if (_showing)
            {
                // Rising 0.1 per tick from 0 takes about eight ticks, roughly 0.8 s, to reach 0.8.
                if (Opacity < 0.8)
                {
                    Opacity = Opacity + 0.1;
                }
                else
                {
                    _timer.Stop();
                }
            }
            else
            {
                // Fading out waits for EndTime, then falls 0.1 per tick, about eight ticks from
                // 0.8.
                if (DateTime.Now > EndTime)
                {
                    if (Opacity > 0)
                    {
                        Opacity = Opacity - 0.1;
                    }
                    else
                    {
                        _timer.Stop();
                        // The flag is set before Close so the Closing handler lets this close
                        // through instead of cancelling it again.
                        _forceClose = true;
                        Close();
                        if (_disposeAtEnd)
                        {
                            Dispose();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
