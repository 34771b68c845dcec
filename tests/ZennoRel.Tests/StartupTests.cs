/*
 * Checks what the add-in module does at startup through the test harness. With no saved settings,
 * the settings form opens and the user is not a CRM user. With saved settings but no licence, the
 * ribbon group and the Send-and-Add button stay hidden and no errors are logged.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZennoRel.Forms;

namespace ZennoRel.Tests
{
    public class StartupTests
    {
        [Fact]
        public void FirstRunOpensSettingsAndNothingElseStarts()
        {
            using (var h = new Harness())
            {
                // The handler is registered before Start because the form appears during startup;
                // the returned delegate reports whether the form was shown.
                var settingsShown = Harness.OnForm<SettingsForm>(f => f.Close());
                var module = h.Start();
                Assert.True(settingsShown());
                Assert.False(module.IsCrmUser);
            }
        }

        [Fact]
        public void UnlicensedRepHasTheAddCommandsHidden()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                var module = h.Start();
                Assert.False(module.IsCrmUser);
                Assert.False(Harness.Get<AddinExpress.MSO.ADXRibbonGroup>(module, "adxRibbonGroup1").Visible);
                Assert.False(Harness.Get<AddinExpress.MSO.ADXCommandBarButton>(module, "btnSendAndAdd").Visible);
                Assert.False(module.settings.MustChangeSavedPassword);
                Assert.Empty(h.Errors);
            }
        }
    }
}
