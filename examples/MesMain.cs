// Plays the MES main program's part: opens PB29 through PB29CallForm as an MDI child, or with "dock" docked in a DockPanel.
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;

static class MesMain
{
    static void Main(string[] args)
    {
        Form mainForm = new Form { Text = "MES", Width = 1000, Height = 700 };
        // "dock" as the first argument docks the screen in a panel that fills the main form.
        if (args.Length > 0 && args[0] == "dock")
        {
            DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill };
            mainForm.Controls.Add(dockPanel);
            new PB29CallForm().InstanceForm(dockPanel, "PB29");
        }
        else
        {
            // This is set before InstanceForm, because the screen is added as an MDI child.
            mainForm.IsMdiContainer = true;
            new PB29CallForm().InstanceForm(mainForm, "PB29");
        }
        Application.Run(mainForm);
    }
}
