/*
 * Exercises SkinningControl against real skin folders built under the application base directory,
 * checking its list, preview, description and choose button. AddSkin writes each skin's folder,
 * 3x2 preview image and skin.xml, and the test then reads the control's children by name. xUnit
 * builds a new instance per test, so the constructor's cleanup runs before every test and tests do
 * not see each other's skins.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LC;
using LC.Classes.Configuration;
using Xunit;

public class SkinningControlTests
{
    static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

    public SkinningControlTests()
    {
        // Removing the Skins folder and Skinname.txt means every test starts with no installed
        // skins.
        if (Directory.Exists(Path.Combine(Base, "Skins")))
            Directory.Delete(Path.Combine(Base, "Skins"), true);
        File.Delete(Path.Combine(Base, "Skinname.txt"));
    }

    static void AddSkin(string name, string xml = null)
    {
        string dir = Directory.CreateDirectory(Path.Combine(Base, "Skins", name)).FullName;
        using (Bitmap b = new Bitmap(3, 2))
            b.Save(Path.Combine(dir, "preview.png"));
        // When no XML is given, the default metadata is exactly what the description assertion in
        // the preview test expects.
        File.WriteAllText(Path.Combine(dir, "skin.xml"), xml ?? "<Skin><Name>" + name + "</Name><Version>1.0</Version><Author>Ann</Author>"
            + "<pubDate>2006-05-01</pubDate><Note>Calm.</Note><PreviewImage>preview.png</PreviewImage></Skin>");
    }

    static ListBox List(SkinningControl c) { return (ListBox)c.Controls["lbSkinning"]; }
    static Button Choose(SkinningControl c) { return (Button)c.Controls["btnChooseSkin"]; }

    [Fact]
    public void ListsInstalledSkinsAndSelectsTheSavedOne()
    {
        // Checked before any skin is added, so an empty or absent Skins folder must yield an empty
        // list.
        Assert.Empty(List(new SkinningControl()).Items);
        AddSkin("Blue");
        AddSkin("Red");
        Config.Skinname = "Red";
        ListBox list = List(new SkinningControl());
        // Sorting first makes the check independent of the order the control lists folders in.
        Assert.Equal(new[] { "Blue", "Red" }, list.Items.Cast<string>().OrderBy(s => s));
        Assert.Equal("Red", list.SelectedItem);
    }

    [Fact]
    public void PreviewsTheSelectedSkinOrSaysItCannotBeLoaded()
    {
        AddSkin("Blue");
        AddSkin("Broken", "<Skin><Name>");
        AddSkin("Bare", "<Skin><Name>Bare</Name></Skin>");
        SkinningControl c = new SkinningControl();
        PictureBox preview = (PictureBox)c.Controls["picPreview"];
        List(c).SelectedItem = "Blue";
        // Shows the description format: Name, "v" plus Version, "by" Author, the bracketed
        // pubDate, then the Note.
        Assert.Equal("Blue v1.0 by Ann [2006-05-01]. Calm.", c.Controls["txtDescription"].Text);
        Assert.Equal(new Size(3, 2), preview.Image.Size);
        List(c).SelectedItem = "Broken";
        Assert.Equal("< Error Loading Skin >", c.Controls["txtDescription"].Text);
        Assert.Null(preview.Image);
        List(c).SelectedItem = "Bare";
        // Missing elements leave their places in the format empty, and with no PreviewImage the
        // preview stays blank.
        Assert.Equal("Bare v by  []. ", c.Controls["txtDescription"].Text);
        Assert.Null(preview.Image);
    }

    [Fact]
    public void ChoosingASkinMakesItActiveAcrossRuns()
    {
        AddSkin("Blue");
        AddSkin("Red");
        SkinningControl c = new SkinningControl();
        List(c).SelectedItem = "Red";
        Assert.True(Choose(c).Enabled);
        Choose(c).PerformClick();
        Assert.Equal("Red", Config.Skinname);
        c = new SkinningControl();
        Assert.Equal("Red", List(c).SelectedItem);
        // The button is disabled while the active skin is selected, and enabled again once another
        // skin is picked.
        Assert.False(Choose(c).Enabled);
        List(c).SelectedItem = "Blue";
        Assert.True(Choose(c).Enabled);
    }

    [Fact]
    public void SavedSkinLoadsBack()
    {
        Skins.Skin s = new Skins.Skin();
        s.Name = "Blue";
        s.Files.Add("style.css");
        Skins.SaveSkin(Path.Combine(Base, "saved.xml"), s);
        Skins.Skin back = Skins.Load(Path.Combine(Base, "saved.xml"));
        Assert.Equal("Blue", back.Name);
        Assert.Equal(new[] { "style.css" }, back.Files);
    }
}
