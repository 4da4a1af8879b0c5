// Stands in for the maker's Obdalin framework (Obdalin.Framework): only what MESPB29 uses.
using System;
using System.Data;
using System.Windows.Forms;

namespace Obdalin.Framework
{
    public enum TagContainerType { Grid }

    public enum TagDBMoveMethod { First }

    public class ExchTable : DataTable { }

    public class LoadBlockEventArgs : EventArgs { }

    public class SaveRowEventArgs : EventArgs { }

    public class BeforeDataDeleteEventArgs : EventArgs
    {
        public bool CalcelDelete;
    }

    public delegate void LoadBlockEventHandler(object sender, LoadBlockEventArgs e);

    public delegate void SaveRowEventHandler(object sender, SaveRowEventArgs e);

    public delegate void BeforeDataDeleteEventHandler(object sender, BeforeDataDeleteEventArgs e);

    public abstract class CallForm
    {
        public abstract void InstanceForm(Form mainForm, string formNo);

        public abstract void InstanceForm(Panel mainForm, string formNo);
    }
}
