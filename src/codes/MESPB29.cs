/*
 * Maintains "质量特性" records in a read-only grid, with loading, saving and deleting delegated to a
 * singleton client that wraps the APPB29 proxy. The form's constructor routes the data container's
 * load, save and delete events to PB29Client. Each client call resets the static ClientParam,
 * sends the packed row under the key "mespb29h", calls the proxy and shows the error on failure.
 * PB29CallForm opens the form as an MDI child or as a docked document, and Program runs it
 * standalone.
 */
using System;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;
using Obdalin.Framework;
using Obdalin.ClientLibrary;
using Obdalin.AppLib.APPB29;

namespace Obdalin.Forms
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PB29A());
        }
    }
    #region 界面设计
    public class PB29A : Obdalin.Controls.BaseForm
    {
        private Obdalin.AppLib.APPB29.AppProxy PB29Proxy;
        private Obdalin.Controls.FunButtons funButtons1;
private Obdalin.Controls.TabTControl tabTControl1;
private System.Windows.Forms.TabPage tabPB29A1;
        private System.ComponentModel.IContainer components;
        private Obdalin.Controls.DataContainer dataPB29H;
private Obdalin.Controls.DataGridViews grdPB29h;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.funButtons1 = new Obdalin.Controls.FunButtons();
this.tabTControl1 = new Obdalin.Controls.TabTControl();
this.tabPB29A1 = new System.Windows.Forms.TabPage();
this.dataPB29H = new Obdalin.Controls.DataContainer();
this.grdPB29h = new Obdalin.Controls.DataGridViews(this.components);
this.tabTControl1.SuspendLayout();
this.tabPB29A1.SuspendLayout();
this.dataPB29H.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.grdPB29h)).BeginInit();
this.SuspendLayout();
// 
// funButtons1
// 
this.funButtons1.BackColor = System.Drawing.SystemColors.ControlLight;
this.funButtons1.Caption = "";
this.funButtons1.Dock = System.Windows.Forms.DockStyle.Top;
this.funButtons1.EditFunButton = new Obdalin.Controls.FunbarRange("", "000111000000111111111", "", "", "");
this.funButtons1.IsEdit = false;
this.funButtons1.Location = new System.Drawing.Point(0, 0);
this.funButtons1.Name = "funButtons1";
this.funButtons1.Size = new System.Drawing.Size(792, 33);
this.funButtons1.TabIndex = 2;
// 
// tabTControl1
// 
this.tabTControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
this.tabTControl1.Controls.Add(this.tabPB29A1);
this.tabTControl1.Dock = System.Windows.Forms.DockStyle.Fill;
this.tabTControl1.HotTrack = true;
this.tabTControl1.Location = new System.Drawing.Point(0, 33);
this.tabTControl1.Name = "tabTControl1";
this.tabTControl1.SelectedIndex = 0;
this.tabTControl1.Size = new System.Drawing.Size(792, 540);
this.tabTControl1.TabIndex = 3;
// 
// tabPB29A1
// 
this.tabPB29A1.Controls.Add(this.dataPB29H);
this.tabPB29A1.Location = new System.Drawing.Point(4, 4);
this.tabPB29A1.Name = "tabPB29A1";
this.tabPB29A1.Size = new System.Drawing.Size(784, 515);
this.tabPB29A1.TabIndex = 0;
this.tabPB29A1.Text = "质量特性";
// 
// dataPB29H
// 
this.dataPB29H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.dataPB29H.ContainerType = Obdalin.Framework.TagContainerType.Grid;
this.dataPB29H.Controls.Add(this.grdPB29h);
this.dataPB29H.Dock = System.Windows.Forms.DockStyle.Fill;
this.dataPB29H.Location = new System.Drawing.Point(0, 0);
this.dataPB29H.Name = "dataPB29H";
this.dataPB29H.Size = new System.Drawing.Size(784, 515);
this.dataPB29H.TabIndex = 0;
// 
// grdPB29h
// 
this.grdPB29h.AllowUserToAddRows = false;
this.grdPB29h.Dock = System.Windows.Forms.DockStyle.Fill;
this.grdPB29h.Location = new System.Drawing.Point(0, 0);
this.grdPB29h.Name = "grdPB29h";
this.grdPB29h.ReadOnly = true;
this.grdPB29h.RowHeadersVisible = false;
this.grdPB29h.RowTemplate.Height = 23;
this.grdPB29h.Size = new System.Drawing.Size(780, 511);
this.grdPB29h.TabIndex = 0;

            // 
            // PB29A
            // 
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.tabTControl1);
            this.Controls.Add(this.funButtons1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "PB29A";
            this.Text = "质量特性资料维护作业";
this.Load += new System.EventHandler(this.PB29A_Load);
this.tabTControl1.ResumeLayout(false);
this.tabPB29A1.ResumeLayout(false);
this.dataPB29H.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.grdPB29h)).EndInit();
this.ResumeLayout(false);

        }
public PB29A()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, because dataPB29H does not exist
            // before it.
            this.dataPB29H.SaveRow += new SaveRowEventHandler(dataPB29H_SaveRow);
            this.dataPB29H.BeforeDataDelete += new BeforeDataDeleteEventHandler(dataPB29H_BeforeDataDelete);
            this.dataPB29H.LoadBlock += new LoadBlockEventHandler(dataPB29H_LoadBlock);
        }
#region override event
        private void PB29A_Load(object sender, System.EventArgs e)
        {
            //注册控件与窗体的关联关系
            this.SelectDataConD = dataPB29H;
// The move happens only after the container is registered with the base form.
dataPB29H.DBMove(TagDBMoveMethod.First);

        }
#endregion
#region User Function
private void dataPB29H_LoadBlock(object sender, LoadBlockEventArgs e)
{
    // A null result means the call failed and its error was already shown, so the container keeps
    // the table it already had.
    ExchTable dt = PB29Client.Instance.GetDataH();
if (dt != null)
{
    dataPB29H.ExchTable = dt;
}
}
private void dataPB29H_SaveRow(object sender, SaveRowEventArgs e)
{
// DataSave runs only when the server accepts the row. On failure the row stays pending in the
// container.
if (PB29Client.Instance.SaveDataH(dataPB29H.PackRow()))
{
dataPB29H.DataSave();
}
}
private void dataPB29H_BeforeDataDelete(object sender, BeforeDataDeleteEventArgs e)
{
    // When the server delete fails, CalcelDelete becomes true, so the row remains in the grid.
    e.CalcelDelete = !PB29Client.Instance.DeleteH(dataPB29H.PackRow());
}
#endregion
    }
    #endregion

    //调用APPB29
    public  class  PB29Client
    {
        private Obdalin.AppLib.APPB29.AppProxy pb29Proxy;

        private PB29Client()
        {
            pb29Proxy = new Obdalin.AppLib.APPB29.AppProxy();
        }

        /// <summary>
        /// Created eagerly and the constructor is private, so one proxy serves every form in the
        /// process.
        /// </summary>
        public static readonly PB29Client Instance = new PB29Client();
        public ExchTable GetDataH()
        {
            ExchTable dt = null;
            // ClientParam is static and shared by every call here, so each call resets it before
            // filling and sending it.
            ClientParam.InitilizeParam();
            ClientParam.GetParam = this.pb29Proxy.GetData(ClientParam.SendParam);
            if (ClientParam.IsSuccess)
            {
                // The table is read back under the same "mespb29h" key that the save and delete
                // calls send under.
                dt = (ExchTable)ClientParam.GetParam["mespb29h"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }
            return dt;
        }
public Boolean DeleteH(ExchTable dt)
{
    Boolean bSuccess = false;
    ClientParam.InitilizeParam();
    ClientParam.SendParam["mespb29h"] = dt;
    ClientParam.GetParam = this.pb29Proxy.DeleteH(ClientParam.SendParam);
    if (ClientParam.IsSuccess)
    {
        bSuccess = true;
    }
    else
    {
        Clientlib.ErrorShow(ClientParam.GetParam);
    }
    return bSuccess;
}
public Boolean SaveDataH(ExchTable dt)
{
    Boolean bSuccess = false;
    ClientParam.InitilizeParam();
    ClientParam.SendParam["mespb29h"] = dt;
    ClientParam.GetParam = this.pb29Proxy.SaveDatah(ClientParam.SendParam);
    if (ClientParam.IsSuccess)
    {
        bSuccess = true;
    }
    else
    {
        Clientlib.ErrorShow(ClientParam.GetParam);
    }
    return bSuccess;
}
    }

    public class PB29CallForm : Obdalin.Framework.CallForm
    {
        public PB29CallForm():base()
        {
        }

        public override void InstanceForm(Form mainForm, string formNo)
        {
            PB29A frm = new PB29A();
            // Attaches the new form as an MDI child of the main window.
            frm.MdiParent = mainForm;
            frm.Show();
        }
        public override void InstanceForm(Panel mainForm, string formNo)
        {
            PB29A frm = new PB29A();
            // The panel must actually be a DockPanel, or the cast throws InvalidCastException.
            frm.Show((Obdalin.Controls.DockPanel)mainForm, Obdalin.Controls.DockState.Document);
        }
    }
    
}
