// Stands in for the maker's Obdalin framework (Obdalin.Controls): only what MESPB29 uses.
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Framework;

namespace Obdalin.Controls
{
    public enum DockState { Document }

    public class DockPanel : Panel { }

    public class TabTControl : TabControl { }

    public class DataGridViews : DataGridView
    {
        public DataGridViews(IContainer container)
        {
            container.Add(this);
        }
    }

    public class BaseForm : Form
    {
        public DataContainer SelectDataConD { get; set; }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            dockPanel.Controls.Add(this);
            Show();
        }
    }

    public class FunbarRange
    {
        public string EditRange;

        public FunbarRange(string range1, string editRange, string range3, string range4, string range5)
        {
            EditRange = editRange;
        }
    }

    public class FunButtons : ToolStrip
    {
        public FunButtons()
        {
            AddButton("新增", container => container.AddNew());
            AddButton("修改", container => container.Edit());
            AddButton("删除", container => container.Delete());
            Items.Add("");
            Items.Add("");
            Items.Add("");
            AddButton("保存", container => container.Save());
            AddButton("取消", container => container.Cancel());
        }

        public string Caption { get; set; }

        //编辑时只可保存或取消
        public bool IsEdit
        {
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Enabled = (i > 5) == value;
                }
            }
        }

        //第i个字符为'0'时显示第i个按钮
        public FunbarRange EditFunButton
        {
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Visible = value.EditRange[i] == '0';
                }
            }
        }

        private void AddButton(string text, Action<DataContainer> action)
        {
            Items.Add(text, null, (sender, e) =>
            {
                DataContainer container = ((BaseForm)FindForm()).SelectDataConD;
                action(container);
                IsEdit = container.IsEdit;
            });
        }
    }

    public class DataContainer : Panel
    {
        private readonly BindingSource rows = new BindingSource();

        public event SaveRowEventHandler SaveRow;
        public event BeforeDataDeleteEventHandler BeforeDataDelete;
        public event LoadBlockEventHandler LoadBlock;

        public TagContainerType ContainerType { get; set; }

        public ExchTable ExchTable
        {
            get { return (ExchTable)rows.DataSource; }
            set
            {
                rows.DataSource = value;
                Grid.DataSource = rows;
            }
        }

        public bool IsEdit
        {
            get { return !Grid.ReadOnly; }
        }

        private DataGridView Grid
        {
            get { return Controls.OfType<DataGridView>().First(); }
        }

        public void DBMove(TagDBMoveMethod method)
        {
            LoadBlock?.Invoke(this, new LoadBlockEventArgs());
            rows.MoveFirst();
        }

        public ExchTable PackRow()
        {
            ExchTable row = (ExchTable)ExchTable.Clone();
            row.ImportRow(((DataRowView)rows.Current).Row);
            return row;
        }

        public void DataSave()
        {
            ExchTable.AcceptChanges();
            Grid.ReadOnly = true;
        }

        public void AddNew()
        {
            ExchTable.Rows.Add();
            rows.MoveLast();
            Grid.ReadOnly = false;
        }

        public void Edit()
        {
            Grid.ReadOnly = rows.Current == null;
        }

        public void Save()
        {
            Grid.EndEdit();
            rows.EndEdit();
            SaveRow?.Invoke(this, new SaveRowEventArgs());
        }

        public void Cancel()
        {
            Grid.CancelEdit();
            ExchTable.RejectChanges();
            Grid.ReadOnly = true;
        }

        public void Delete()
        {
            if (rows.Current == null)
            {
                return;
            }
            BeforeDataDeleteEventArgs e = new BeforeDataDeleteEventArgs();
            BeforeDataDelete?.Invoke(this, e);
            if (!e.CalcelDelete)
            {
                rows.RemoveCurrent();
                ExchTable.AcceptChanges();
            }
        }
    }
}
