/*
 * Tests of Form1 that call its private methods and click handlers through reflection and check
 * both its controls and the static Archive state they change. Test parallelism is turned off for
 * the whole assembly because Archive and Status are static and shared with ArchiveTests; the
 * constructor resets them, and tests that make temp folders delete them at the end.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PetkaArchiver;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PetkaArchiver.Tests
{
    public class FormTests
    {
        public FormTests()
        {
            Archive.Clean();
            Status.Stopped = Status.Interrupted = false;
        }

        /// <summary>
        /// Finds a non-public instance method by name and invokes it. For AddToList the argument
        /// array is returned instead of the result, because the test reads its last two arguments
        /// back and reflection stores ref and out values there.
        /// </summary>
        private static object Call(Form1 form, string name, params object[] args)
        {
            MethodInfo method = typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
            object result = method.Invoke(form, args);
            return name == "AddToList" ? args : result;
        }

        private static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartShowsTitleAndToolbarImages()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Assert.Equal(Status.NameVer, form.Text);
                // MenuStrip and StatusStrip both derive from ToolStrip, so they are excluded to
                // find the one toolbar.
                ToolStrip toolbar = form.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip));
                ToolStripButton[] buttons = toolbar.Items.OfType<ToolStripButton>().ToArray();
                Assert.Equal(10, buttons.Length);
                Assert.All(buttons, b => Assert.NotNull(b.Image));
            }
        }

        [Fact]
        public void AddToListRejectsWideNamesAndDuplicates()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "b");
            Form1 form = new Form1();

            object[] first = (object[])Call(form, "AddToList", new[] { Path.Combine(root, "a.txt"), Path.Combine(root, "sub", "b.txt") }, root, 0, 0);
            // A.TXT differs from the added a.txt only in case and ж.txt has a character code above
            // 255; both are refused, the two trailing arguments come back as 1, 1 and the list
            // stays as it was.
            object[] second = (object[])Call(form, "AddToList", new[] { Path.Combine(root, "A.TXT"), Path.Combine(root, "ж.txt") }, root, 0, 0);

            Assert.Equal(new object[] { 0, 0 }, first.Skip(2));
            Assert.Equal(new object[] { 1, 1 }, second.Skip(2));
            Assert.Equal(new[] { "a.txt", "sub\\b.txt" }, Archive.Files.Select(f => f.RelativePath));
            // Stored with a backslash, the path comes back through AbsolutePath with the system
            // separator, so it equals Path.Combine's result.
            Assert.Equal(Path.Combine(root, "sub", "b.txt"), Archive.Files[1].AbsolutePath);
            Directory.Delete(root, true);
        }

        [Fact]
        public void AddFolderKeepsItsNameThenDeleteSelectedDropsTheEntry()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string folder = Path.Combine(root, "Sprites");
            Directory.CreateDirectory(Path.Combine(folder, "deep"));
            File.WriteAllText(Path.Combine(folder, "a.bmp"), "a");
            File.WriteAllText(Path.Combine(folder, "deep", "b.bmp"), "b");
            Form1 form = new Form1();

            Call(form, "AddFolder_Init", folder, folder);
            // The folder's own name leads every relative path and its parent becomes Folder; the
            // deep file is listed before a.bmp.
            Assert.Equal(new[] { "Sprites\\deep\\b.bmp", "Sprites\\a.bmp" }, Archive.Files.Select(f => f.RelativePath));
            Assert.Equal(root, Archive.Files[0].Folder);

            ListView list = form.Controls.OfType<ListView>().Single();
            // Selecting row 0 and deleting must remove the same entry from Archive.Files, keeping
            // list and array aligned.
            list.Items[0].Selected = true;
            Call(form, "DeleteSelected_Click", null, System.EventArgs.Empty);
            Assert.Equal(new[] { "Sprites\\a.bmp" }, Archive.Files.Select(f => f.RelativePath));
            Assert.Equal("Sprites\\a.bmp", list.Items.Cast<ListViewItem>().Single().Text);
            Directory.Delete(root, true);
        }

        [Fact]
        public void NewArchiveAfterAnOpenedOneResetsTitleNumberAndAdding()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            // Packs and reopens a one-file archive of Str.ArcType so Archive.IsOpened is true
            // before the form is made.
            Archive.Files = new[] { new FileDescription(root, "a.txt", 0, Op.ArcType) };
            Archive.FileName = Path.Combine(root, "t.str");
            Archive.ArcType = Str.ArcType;
            Op.PackArchive();
            Op.OpenArchive(Archive.FileName);
            Assert.True(Archive.IsOpened);
            Form1 form = new Form1();
            // Recreates what an opened archive leaves on the form: add buttons disabled, a file
            // title and an archive number.
            Call(form, "EnableAddButtons", false);
            form.Text = "t.str - " + Status.NameVer;
            ToolStripTextBox number = Field<ToolStripTextBox>(form, "ToolBar_ArchiveNumber");
            number.Text = "5";

            Call(form, "NewArchive_Click", null, System.EventArgs.Empty);

            Assert.False(Archive.IsOpened);
            Assert.Equal(Status.NameVer, form.Text);
            Assert.Equal("", number.Text);
            Assert.True(Field<ToolStripMenuItem>(form, "Menu_Edit_Add").Enabled);
            Assert.True(Field<ToolStripButton>(form, "ToolBar_AddFiles").Enabled);
            Directory.Delete(root, true);
        }

        [Fact]
        public void DeleteAllEmptiesListAndArchive()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "b.txt"), "b");
            Form1 form = new Form1();
            Call(form, "AddToList", new[] { Path.Combine(root, "a.txt"), Path.Combine(root, "b.txt") }, root, 0, 0);
            ListView list = form.Controls.OfType<ListView>().Single();
            Assert.Equal(2, list.Items.Count);

            Call(form, "DeleteAll_Click", null, System.EventArgs.Empty);

            Assert.Empty(list.Items);
            // The list becomes null, not an empty array, which FilesCount reads as 0.
            Assert.Null(Archive.Files);
            Directory.Delete(root, true);
        }

        [Fact]
        public void SelectAllSelectsEveryRowAndDeselectNone()
        {
            Form1 form = new Form1();
            ListView list = form.Controls.OfType<ListView>().Single();
            list.Items.Add("a.txt");
            list.Items.Add("b.txt");
            list.Items.Add("c.txt");
            list.Items[1].Selected = true;

            Call(form, "SelectAll_Click", null, System.EventArgs.Empty);
            Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Selected));

            Call(form, "Deselect_Click", null, System.EventArgs.Empty);
            Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.False(i.Selected));
        }

        [Fact]
        public void BytesInFileChoosesUnitAndTruncatesToOneDecimal()
        {
            // Invariant culture fixes the decimal separator to '.' for the expected strings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Form1 form = new Form1();
            Assert.Equal("99 Б", Call(form, "BytesInFile", 99L));
            // 1536 + 50 = 1586 bytes is about 1.549 KB and shows as 1.5.
            Assert.Equal("1.5 КБ", Call(form, "BytesInFile", 1536L + 50));
            // 1572864 is 1.5 × 1024², and 1610612736 is 1.5 × 1024³.
            Assert.Equal("1.5 МБ", Call(form, "BytesInFile", 1572864L));
            Assert.Equal("1.5 ГБ", Call(form, "BytesInFile", 1610612736L));
        }
    }
}
