/*
 * These xUnit tests drive the PB29A screen through its toolbar buttons and grid. They then read
 * back what the service stored through PB29Client.Instance.GetDataH. The helpers seed codes and
 * open the form, press a toolbar button by its caption, and type into a cell of the current grid
 * row. The last two tests call AppProxy directly and place the screen through PB29CallForm.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obdalin.AppLib.APPB29;
using Obdalin.ClientLibrary;
using Obdalin.Controls;
using Obdalin.Forms;
using Obdalin.Framework;
using Xunit;

public class PB29Tests
{
    public PB29Tests()
    {
        // xUnit builds a new instance for each test, so every test starts with no data file.
        File.Delete(AppProxy.DataFile);
    }

    /// <summary>
    /// Each seeded code gets the name 外观. The rows are saved before the form opens, so the form
    /// shows them when it loads.
    /// </summary>
    private static PB29A OpenHolding(params string[] codes)
    {
        ExchTable dt = PB29Client.Instance.GetDataH();
        foreach (string code in codes)
        {
            dt.Rows.Add(code, "外观");
        }
        PB29Client.Instance.SaveDataH(dt);
        PB29A form = new PB29A();
        form.Show();
        return form;
    }

    private static DataGridView Grid(Form form)
    {
        return (DataGridView)form.Controls.Find("grdPB29h", true)[0];
    }

    private static void Click(Form form, string text)
    {
        ToolStrip funButtons = (ToolStrip)form.Controls.Find("funButtons1", true)[0];
        funButtons.Items.Cast<ToolStripItem>().First(item => item.Text == text).PerformClick();
    }

    private static void Type(Form form, int column, string text)
    {
        DataGridView grid = Grid(form);
        // Moves to the wanted column of the current row first, so the typed text replaces that
        // cell's editor content.
        grid.CurrentCell = grid.CurrentRow.Cells[column];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
    }

    private static string[] Held()
    {
        // Returns each stored row as code=name, for example "C01=外观".
        return PB29Client.Instance.GetDataH().Rows.Cast<DataRow>().Select(row => row[0] + "=" + row[1]).ToArray();
    }

    [Fact]
    public void OpeningListsTheHeldCharacteristics()
    {
        using (PB29A form = OpenHolding("C01", "C02"))
        {
            Assert.Equal(new[] { "C01", "C02" }, Grid(form).Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
        }
    }

    [Fact]
    public void SaveStoresAddedAndEditedRowsAndCancelDropsAnEdit()
    {
        using (PB29A form = OpenHolding("C01"))
        {
            Click(form, "新增");
            // Fills in the new row as C02=尺寸.
            Type(form, 0, "C02");
            Type(form, 1, "尺寸");
            Click(form, "保存");
            // Selects the C01 row so that 修改 edits it and not the newly added C02.
            Grid(form).CurrentCell = Grid(form).Rows[0].Cells[1];
            Click(form, "修改");
            Type(form, 1, "颜色");
            Click(form, "保存");
            Click(form, "修改");
            // Edits both cells without saving. Cancel must undo both, so the grid and the store
            // keep the last saved 颜色.
            Type(form, 1, "未存");
            Type(form, 0, "C09");
            Click(form, "取消");
            Assert.Equal("颜色", Grid(form).Rows[0].Cells[1].Value);
        }
        Assert.Equal(new[] { "C01=颜色", "C02=尺寸" }, Held());
    }

    [Fact]
    public void DeleteRemovesTheCurrentRow()
    {
        using (PB29A form = OpenHolding("C01", "C02"))
        {
            // Selects the second row, C02, so the delete leaves only C01.
            Grid(form).CurrentCell = Grid(form).Rows[1].Cells[0];
            Click(form, "删除");
            Assert.Equal(1, Grid(form).Rows.Count);
        }
        Assert.Equal(new[] { "C01=外观" }, Held());
    }

    [Fact]
    public void TheServiceRefusesAnEmptyCodeWithItsMessageAndChangesNothing()
    {
        AppProxy appProxy = new AppProxy();
        ExchTable dt = PB29Client.Instance.GetDataH();
        dt.Rows.Add("C01", "外观");
        ClientParam.SendParam["mespb29h"] = dt;
        // The first save stores C01, which later failed calls must leave untouched.
        appProxy.SaveDatah(ClientParam.SendParam);
        // A row with no code makes the service's key column throw, and the message names the
        // column.
        dt.Rows.Add(null, "尺寸");
        ClientParam.GetParam = appProxy.SaveDatah(ClientParam.SendParam);
        Assert.False(ClientParam.IsSuccess);
        Assert.Contains("特性代码", (string)ClientParam.GetParam["ErrorMessage"]);
        // Deleting the same rows finds C01 but fails on the row with no code before the file is
        // written, so C01 stays stored.
        ClientParam.GetParam = appProxy.DeleteH(ClientParam.SendParam);
        Assert.False(ClientParam.IsSuccess);
        Assert.Equal(new[] { "C01=外观" }, Held());
    }

    [Fact]
    public void CallFormPlacesTheScreenInTheMainFormAndInTheDockPanel()
    {
        // Places the screen both in an MDI container and in a DockPanel, and checks that each
        // holds exactly one PB29A.
        using (Form mainForm = new Form { IsMdiContainer = true })
        using (DockPanel dockPanel = new DockPanel())
        {
            new PB29CallForm().InstanceForm(mainForm, "PB29");
            new PB29CallForm().InstanceForm(dockPanel, "PB29");
            Assert.IsType<PB29A>(mainForm.MdiChildren.Single());
            Assert.IsType<PB29A>(dockPanel.Controls.Cast<Control>().Single());
        }
    }
}
