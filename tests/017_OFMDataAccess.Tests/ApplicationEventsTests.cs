using System;
using System.Collections.Generic;
using OFMCalcEngine;
using Xunit;

namespace OFMDataAccess.Tests
{
    public class ApplicationEventsTests
    {
        [Fact]
        public void Plug_ins_hear_the_workspace_open_and_close_in_order_until_they_unsubscribe()
        {
            var manager = CPluginManager.Instance();
            var heard = new List<string>();
            EventHandler closing = (sender, e) => heard.Add("closing");
            manager.ApplicationEvents.WorkspaceOpening += (sender, e) => heard.Add("opening");
            manager.ApplicationEvents.WorkspaceOpened += (sender, e) => heard.Add("opened");
            manager.ApplicationEvents.WorkspaceClosing += closing;

            manager.OpenWorkspace(new EngineWorkspace { Path = "/data/field.ofm" });
            manager.CloseWorkspace();
            manager.ApplicationEvents.WorkspaceClosing -= closing;
            manager.CloseWorkspace();

            Assert.Equal(new[] { "opening", "opened", "closing" }, heard);
        }
    }
}
