/*
 * Main window of an archiver that builds a file list from disk or shows the contents of an opened
 * archive. Rows in ListView1 are kept index-aligned with the entries of Archive.Files, so deleting
 * and extracting selected rows can use list indexes as array positions. Packing, extracting and
 * unpacking run on a background Thread. A 50 ms UI timer polls the shared Status object to copy
 * progress and text to the controls and to re-enable them when the job ends. After an archive is
 * opened, its list can only be viewed and extracted: the add, delete and save controls stay
 * disabled until a new archive is started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace PetkaArchiver
{
    public partial class Form1 : Form
    {
        #region Variables

        /// <summary>
        /// Background worker for the current pack or extract job. A new thread replaces it on each
        /// start, and the tick handler aborts it once Status.Stopped is seen.
        /// </summary>
        public Thread thr;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls,
        /// which the worker thread does not do.
        /// </summary>
        public System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();

        #endregion

        #region Main

        /// <summary>
        /// The timer is created disabled and is only enabled by a handler right after it starts a
        /// worker thread.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            tmr.Interval = 50;
            tmr.Tick += new EventHandler(tmr_Tick);
            tmr.Enabled = false;
        }

        #endregion

        #region Misc.

        /// <summary>
        /// Polls the Status fields the worker updates and mirrors them to the progress bar and
        /// status label. When the job ends it stops itself and re-enables the buttons.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            ProgressBar1.SuspendLayout();
            // ProgressBar.Value rejects numbers outside Minimum..Maximum, so the order matters.
            // When the bar's current value exceeds the new maximum, the value is set first against
            // the old range. Otherwise the maximum is raised first so the new value fits.
            if (ProgressBar1.Value > Status.Maximum)
            {
                ProgressBar1.Value = Status.Value;
                ProgressBar1.Maximum = Status.Maximum;
            }
            else
            {
                ProgressBar1.Maximum = Status.Maximum;
                ProgressBar1.Value = Status.Value;
            }
            ProgressBar1.PerformLayout();
            StatusLabel1.Text = Status.Text;

            // Stopped is read before Finished, so an abort overrides the status text. Either flag
            // then falls through to the shared cleanup below.
            if (Status.Stopped)
            {
                SetStatus("Прервано");
                thr.Abort();
            }
            if (Status.Finished)
            {
                SetStatus("Готово!");
            }
            // Disabling the timer here ends polling until the next job enables it again.
            if (Status.Stopped || Status.Finished)
            {
                EnableAllButtons(true);
                tmr.Enabled = false;
            }
        }

        /// <summary>
        /// Status.Maximum is seeded from the bar's designer maximum, so the first tick does not
        /// resize the bar before a worker sets its own scale.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            DrawForm();
            EnableAllButtons(true);
            Text = Status.NameVer;
            Status.Maximum = ProgressBar1.Maximum;

            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Lays the controls out by hand on every resize, with 2 px gaps. For example, with a
        /// client width of 632 and a 78 px cancel button, the button's left edge is 632-2-78=552
        /// and the bar spans 2..550, giving a width of 548. The list fills the space between the
        /// toolbar and the bar.
        /// </summary>
        private void DrawForm()
        {
            ProgressBar1.Location = new Point(2, StatusStrip1.Top - 2 - ProgressBar1.Height);
            ButtonCancel.Location = new Point(ClientSize.Width - 2 - ButtonCancel.Width, StatusStrip1.Top - 2 - ProgressBar1.Height);

            ProgressBar1.Width = ButtonCancel.Left - 4;
            ListView1.Location = new Point(2, ToolStrip1.Top + ToolStrip1.Height + 2);
            ListView1.Size = new Size(ClientSize.Width - 4, ProgressBar1.Top - 2 - ListView1.Top);
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            DrawForm();
        }

        /// <summary>
        /// The root passed on is the parent of the chosen folder, so the folder's own name stays in
        /// each relative path. For example, choosing C:\data\pics gives root C:\data, and
        /// C:\data\pics\a.png is stored as pics\a.png.
        /// </summary>
        private void AddFolder_Init(string path, string rootPathWithoutFolder)
        {
            // Вызов функции добавления папки

            int WrongFiles = 0, IdenticalFiles = 0;
            AddFolder(path, rootPathWithoutFolder.Substring(0, rootPathWithoutFolder.LastIndexOf(Path.DirectorySeparatorChar)), ref WrongFiles, ref IdenticalFiles);

            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

            // The counters are filled in by AddToList through the whole recursion, so one warning
            // covers the entire folder tree.
            string text = "";
            if (WrongFiles > 0)
            {
                text += "Из списка исключено " + WrongFiles + " файл(ов) с недопустимыми именами.\n";
            }
            if (IdenticalFiles > 0)
            {
                text += "Из списка исключено " + IdenticalFiles + " файл(ов) с уже присутствующими именами.";
            }
            if (text != "")
            {
                MessageBox.Show(text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Добавление папки и всех ее подпапок с файлами
        private void AddFolder(string path, string rootPath, ref int WrongFiles, ref int IdenticalFiles)
        {
            // Recurses depth-first, so the files of each subfolder are listed before the files
            // directly in that folder.
            string[] dir;
            try
            {
                dir = Directory.GetDirectories(path);
            }
            catch
            {
                // A folder whose subfolders cannot be listed is skipped entirely, files included,
                // without any message.
                return;
            }

            // Добавление подпапок
            for (int i = 0; i < dir.Length; i++)
            {
                AddFolder(dir[i], rootPath, ref WrongFiles, ref IdenticalFiles);
            }

            string[] files;
            // Добавление файлов из корневой папки
            try
            {
                files = Directory.GetFiles(path);
            }
            catch
            {
                // If only the file listing fails, the subfolders already added stay in the list.
                return;
            }
            AddToList(files, rootPath, ref WrongFiles, ref IdenticalFiles);
        }

        // Добавление файлов
        private void AddToList(string[] files, string rootPath, ref int WrongFiles, ref int IdenticalFiles)
        {
            // The archive array may still be null before the first add, so it starts as an empty
            // array.
            if (Archive.Files == null)
            {
                Archive.Files = new FileDescription[0];
            }
            // The array is first grown by the whole batch. Each rejected file then shrinks it by
            // one, so the slot for files[i] is always prevLength + i. For example, with 3 existing
            // entries and 2 new files of which one is a duplicate, the array grows to 5, drops to
            // 4, and the kept file lands at index 3.
            int prevLength = Archive.Files.Length;
            Array.Resize(ref Archive.Files, Archive.Files.Length + files.Length);
            // The index only advances when a file is kept. A rejected file is removed by shifting
            // the rest of the array left, so the same i then points at the next file.
            for (int i = 0; i < files.Length; )
            {
                bool IsExtra = false;
                bool IsWrong = false;
                // Turns the absolute path into a path relative to rootPath and normalizes every
                // separator to a backslash.
                files[i] = files[i].Replace(rootPath + Path.DirectorySeparatorChar, "").Replace('/', '\\');

                for (int y = 0; y < files[i].Length; y++)
                {
                    // Any character code above 255 marks the name as not allowed, and the file is
                    // dropped and counted in WrongFiles.
                    if (files[i][y] > 255)
                    {
                        IsWrong = true;
                        Array.Copy(files, i + 1, files, i, files.Length - i - 1);
                        Array.Resize(ref files, files.Length - 1);
                        Array.Resize(ref Archive.Files, Archive.Files.Length - 1);
                        WrongFiles++;
                        break;
                    }
                }

                if (!IsWrong)
                {
                    // Duplicates are found by comparing names case-insensitively, and only against
                    // entries that existed before this call, up to prevLength.
                    for (int y = 0; y < prevLength; y++)
                    {
                        if (files[i].ToLower() == Archive.Files[y].RelativePath.ToLower())
                        {
                            IsExtra = true;
                            Array.Copy(files, i + 1, files, i, files.Length - i - 1);
                            Array.Resize(ref files, files.Length - 1);
                            Array.Resize(ref Archive.Files, Archive.Files.Length - 1);
                            IdenticalFiles++;
                            break;
                        }
                    }

                    if (!IsExtra)
                    {
                        // The list row is added right after its array slot is filled, which keeps
                        // list indexes equal to Archive.Files positions. The size column reads the
                        // file's current length from disk.
                        Archive.Files[prevLength + i] = new FileDescription(rootPath, files[i], 0, Op.ArcType);

                        ListViewItem item = new ListViewItem();
                        item.Text = files[i];
                        item.SubItems.Add(BytesInFile(new FileInfo(Archive.Files[prevLength + i].AbsolutePath).Length));
                        ListView1.Items.Add(item);
                        i++;
                    }
                }
            }
        }

        private void AddFiles_Click(object sender, EventArgs e)
        {
            // Files cannot be added while an opened archive is shown; adding works only on a list
            // being built from disk.
            if (Archive.IsOpened)
            {
                return;
            }
            var dialog = new OpenFileDialog
            {
                Filter = "Все файлы (*.*)|*.*",
                Multiselect = true,
                RestoreDirectory = true,
                Title = "Добавить файлы..."
            };
            if (dialog.ShowDialog() != DialogResult.OK || dialog.FileNames.Length == 0)
            {
                return;
            }

            // Формирование пути рутовой папки
            int WrongFiles = 0, IdenticalFiles = 0;
            // All files picked in one dialog share a folder, so using the folder of the first file
            // as the root reduces each entry to a bare file name.
            AddToList(dialog.FileNames, dialog.FileNames[0].Substring(0, dialog.FileNames[0].LastIndexOf(Path.DirectorySeparatorChar)), ref WrongFiles, ref IdenticalFiles);

            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            string text = "";
            if (WrongFiles > 0)
            {
                text += "Из списка исключено " + WrongFiles + " файл(ов) с недопустимыми именами.\n";
            }
            if (IdenticalFiles > 0)
            {
                text += "Из списка исключено " + IdenticalFiles + " файл(ов) с уже присутствующими именами.";
            }
            if (text != "")
            {
                MessageBox.Show(text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Кнопка "Добавить папку"
        private void AddFolder_Click(object sender, EventArgs e)
        {
            if (Archive.IsOpened)
            {
                return;
            }
            var dialog = new FolderBrowserDialog
            {
                Description = "Выберите папку для добавления.\nПримечание: папка добавляется вместе со всем содержимым.",
                ShowNewFolderButton = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The same path serves as both the folder to scan and the base from which
                // AddFolder_Init takes the parent folder as root.
                AddFolder_Init(dialog.SelectedPath, dialog.SelectedPath);
            }
            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        // Меню "О программе..."
        private void About_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed explicitly, because a form shown with ShowDialog is not
            // disposed when it closes.
            Form2 About = new Form2();
            About.ShowDialog();
            About.Dispose();
        }

        private void DeleteAll_Click(object sender, EventArgs e)
        {
            if (Archive.IsOpened)
            {
                return;
            }
            // Clears the archive state along with the rows, so the array and the list stay aligned
            // at zero entries.
            Archive.Clean();

            EnableAddButtons(true);

            ListView1.Items.Clear();
        }

        private void DeleteSelected_Click(object sender, EventArgs e)
        {
            if (Archive.IsOpened)
            {
                return;
            }
            for (int i = 0; i < ListView1.Items.Count; i++)
            {
                if (ListView1.Items[i].Selected == true)
                {
                    // Row i and Archive.Files[i] are removed together. The i-- is needed because
                    // the removal shifts the later rows down by one; without it, the row after a
                    // deleted one would be skipped.
                    Array.Copy(Archive.Files, i + 1, Archive.Files, i, Archive.Files.Length - i - 1);
                    Array.Resize(ref Archive.Files, Archive.Files.Length - 1);
                    ListView1.Items[i].Remove();
                    i--;
                }
            }
        }

        private void Deselect_Click(object sender, EventArgs e)
        {
            // The list takes focus so the changed selection is visible and the keyboard shortcuts
            // act on it.
            ListView1.Focus();
            foreach (ListViewItem Item in ListView1.Items)
            {
                Item.Selected = false;
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the form, which raises FormClosing and sets the Interrupted
            // flag.
            Application.Exit();
        }

        private void ExtractAll_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog
            {
                Description = "Выберите папку, в которую будут извлечены файлы.\nПримечание: файлы с существующими именами будут перезаписаны!",
                ShowNewFolderButton = true
            };
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A job always starts in this order: the flags from the previous run are reset, the
            // controls are locked, the thread is started, and then the timer is enabled. That way
            // the first tick cannot see a stale Stopped flag, and thr already refers to the new
            // thread.
            SetStatus("Приготавливаемся...");
            Status.Stopped = Status.Interrupted = false;
            EnableAllButtons(false);
            SetProgress(0);
            thr = new Thread(() => Op.UnpackArchive(Archive.FileName, fbd.SelectedPath, 0, 1));
            thr.Start();
            tmr.Enabled = true;
        }

        private void ExtractSelected_Click(object sender, EventArgs e)
        {
            if (ListView1.SelectedItems.Count == 0)
            {
                return;
            }

            var fbd = new FolderBrowserDialog
            {
                Description = "Выберите папку, в которую будут извлечены файлы.\nПримечание: файлы с существующими именами будут перезаписаны!",
                ShowNewFolderButton = true
            };
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SetStatus("Приготавливаемся...");
            // The selected row indexes are copied on the UI thread before the worker starts,
            // because the worker cannot read ListView1. Each row index is also the position in
            // Archive.Files.
            int[] indexes = new int[ListView1.SelectedItems.Count];
            for (int i = 0; i < indexes.Length; i++)
                indexes[i] = ListView1.SelectedItems[i].Index;
            Status.Stopped = Status.Interrupted = false;
            EnableAllButtons(false);
            SetProgress(0);
            thr = new Thread(() => Op.ExtractSelected(Archive.FileName, fbd.SelectedPath, Archive.Files, indexes));
            thr.Start();
            tmr.Enabled = true;
        }

        private void Help_Click(object sender, EventArgs e)
        {
            // Readme.txt is looked up relative to the current working directory. On other
            // platforms, the document is started directly through its file association.
            if (File.Exists("Readme.txt"))
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "Readme.txt", Environment.OSVersion.Platform == PlatformID.Unix ? "Readme.txt" : ""); // Mono открывает документы только через xdg-open
            else
                MessageBox.Show("Файл справки не найден!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void NewArchive_Click(object sender, EventArgs e)
        {
            // The confirmation is asked only when the list has entries; an empty list is reset
            // without asking.
            if (ListView1.Items.Count > 0 && MessageBox.Show("Вы действительно хотите создать новый архив? Все несохраненные данные будут утеряны!", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            Archive.Clean();
            ListView1.Items.Clear();

            Text = Status.NameVer;

            EnableAddButtons(true);

            // The archive number box is cleared and made editable again for the new archive.
            ToolBar_ArchiveNumber.Text = String.Empty;
            ToolBar_ArchiveNumber.ReadOnly = false;

            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            SetStatus("");
            SetProgress(0);
        }

        private void OpenArchive_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                Filter = "Все поддерживаемые архивы (*.rss;*.str;*.sto;*.lst)|*.rss;*.sto;*.str;*.lst|" +
                         "Архивы П3-5 (*.rss)|*.rss|Архивы П1-2 (*.str)|*.str|Архивы SBG Magazine (*.lst;*.sto)|*.lst;*.sto|Все файлы (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                Title = "Открыть архив..."
            };
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Opening runs synchronously on the UI thread. A null Archive.Files afterwards is
            // treated as an unrecognized file, and the current list is then left as it was.
            Op.OpenArchive(ofd.FileName);

            if (Archive.Files == null)
            {
                MessageBox.Show("Это не архив!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ListView1.Items.Clear();
            foreach (var File in Archive.Files)
            {
                var item = new ListViewItem();
                item.Text = File.RelativePath;
                item.SubItems.Add(BytesInFile(File.Size));
                ListView1.Items.Add(item);
            }
            ListView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            Text = Archive.FileName + " - " + Status.NameVer;

            // The opened archive becomes read-only in this window: the add, delete and save
            // controls stay off until a new archive is created.
            EnableAddButtons(false);
            SetStatus("Файлов: " + Archive.FilesCount);
            SetProgress(0);
        }

        private void SaveArchive_Click(object sender, EventArgs e)
        {
            // Saving needs a non-empty list built from disk; an opened archive cannot be saved
            // again from here.
            if (Archive.Files == null || (Archive.Files.Length == 0) || Archive.IsOpened)
                return;

            var sfd = new SaveFileDialog
            {
                Filter = "Архив П1-2 (*.str)|*.str|Архив П3-5 (*.rss)|*.rss",
                FilterIndex = 2,
                OverwritePrompt = true,
                RestoreDirectory = true,
                Title = "Сохранить как..."
            };
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A source file may not be the output file, compared case-insensitively by absolute
            // path, because the archive would be written over one of its own inputs.
            for (int x = 0; x < Archive.Files.Length; x++)
            {
                if (Archive.Files[x].AbsolutePath.ToLower() == sfd.FileName.ToLower())
                {
                    MessageBox.Show("Нельзя записывать файл в самого себя!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetStatus("Прервано");
                    return;
                }
            }

            Archive.FileName = sfd.FileName;

            // FilterIndex is 1-based, so 2 is the second filter entry. When the text is not a
            // number, TryParse leaves archiveNumber at 0. The input box allows at most two digits,
            // which limits the value to 0..99.
            if (sfd.FilterIndex == 2)
            {
                Archive.ArcType = Rss.ArcType;
                int archiveNumber;
                int.TryParse(ToolBar_ArchiveNumber.Text, out archiveNumber);
                Archive.ArchiveNumber = archiveNumber;
            }
            else
            {
                Archive.ArcType = Str.ArcType;
            }

            Status.Stopped = Status.Interrupted = false;
            EnableAllButtons(false);
            SetProgress(0);
            // The worker reads the file list, target name, type and number from the shared Archive
            // state set just above, not from parameters.
            thr = new Thread(() => Op.PackArchive());
            thr.Start();
            tmr.Enabled = true;
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            ListView1.Focus();
            foreach (ListViewItem Item in ListView1.Items)
            {
                Item.Selected = true;
            }
        }

        private void UnpackArchives_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                Filter = "Все поддерживаемые архивы (*.flc;*.mult;*.rss;*.str;*.lst;*.sto)|*.flc;*.mult;*.rss;*.sto;*.str;*.lst|Изображения П1-2 (*.flc)|*.flc|Изображения П3-5 (*.mult)|*.mult|Архивы П1-2 (*.str)|*.str|Архивы П3-5 (*.rss)|*.rss|Архивы SBG Magazine (*.lst;*.sto)|*.lst;*.sto|Все файлы (*.*)|*.*",
                FilterIndex = 0,
                Multiselect = true,
                RestoreDirectory = true,
                Title = "Распаковать архивы..."
            };
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var fbd = new FolderBrowserDialog
            {
                Description = "Выберите папку, в которую будут извлечены файлы.\nПримечание: файлы с существующими именами будут перезаписаны!",
                ShowNewFolderButton = true
            };
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Status.Stopped = Status.Interrupted = false;
            EnableAllButtons(false);
            SetProgress(0);
            // Several archives can be chosen at once, and all of them are unpacked into the one
            // chosen folder by a single worker thread.
            thr = new Thread(() => Op.UnpackArchives(ofd.FileNames, fbd.SelectedPath));
            thr.Start();
            tmr.Enabled = true;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Only raises the shared Interrupted flag. The tick handler restores the UI once the
            // job reports Stopped or Finished, and the cancel controls are disabled now so the
            // request is not sent twice.
            Status.Interrupted = true;
            SetStatus("Прерываем...");
            ButtonCancel.Enabled = Menu_File_Cancel.Enabled = false;
        }

        private void EnableAllButtons(bool enabled)
        {
            ToolBar_NewArchive.Enabled = enabled;
            ToolBar_OpenArchive.Enabled = enabled;
            ToolBar_ExtractSelected.Enabled = enabled;
            ToolBar_ExtractAll.Enabled = enabled;

            Menu_File_NewArchive.Enabled = enabled;
            Menu_File_OpenArchive.Enabled = enabled;
            Menu_File_UnpackArchives.Enabled = enabled;

            Menu_Edit_Extract.Enabled = enabled;

            ContextMenu_Extract.Enabled = enabled;
            // The editing and saving controls are switched only while no archive is opened. This
            // way, re-enabling after a job does not unlock editing of an opened archive.
            if (!Archive.IsOpened)
            {
                ToolBar_SaveArchive.Enabled = enabled;
                ToolBar_SaveAs.Enabled = enabled;
                ToolBar_AddFolder.Enabled = enabled;
                ToolBar_AddFiles.Enabled = enabled;
                ToolBar_DeleteSelected.Enabled = enabled;
                ToolBar_DeleteAll.Enabled = enabled;

                Menu_File_SaveArchive.Enabled = enabled;
                Menu_Edit_Add.Enabled = enabled;
                Menu_Edit_Delete.Enabled = enabled;

                ContextMenu_Add.Enabled = enabled;
                ContextMenu_Delete.Enabled = enabled;
            }

            // The cancel controls are always in the opposite state to the rest, so they are usable
            // only while a job runs.
            ButtonCancel.Enabled = !enabled;
            Menu_File_Cancel.Enabled = !enabled;
        }

        private void SetStatus(string text)
        {
            // Writes both the label and the shared Status.Text, so the next tick does not
            // overwrite the new text with an older value.
            StatusLabel1.Text = Status.Text = text;
        }

        private void SetProgress(int prog)
        {
            // The same reasoning applies to the progress value, which the tick handler would
            // otherwise copy back from Status.Value.
            ProgressBar1.Value = Status.Value = prog;
        }

        private void ToolBar_ArchiveNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only digit keys and backspace (char code 8) through; any other typed key is
            // swallowed by setting Handled.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Groups the controls that change the list or save it, which are on for a new archive and
        /// off for an opened one.
        /// </summary>
        private void EnableAddButtons(bool enabled)
        {
            Menu_Edit_Add.Enabled = enabled;
            ContextMenu_Add.Enabled = enabled;
            ToolBar_AddFiles.Enabled = enabled;
            ToolBar_AddFolder.Enabled = enabled;

            Menu_Edit_Delete.Enabled = enabled;
            ContextMenu_Delete.Enabled = enabled;
            ToolBar_DeleteAll.Enabled = enabled;
            ToolBar_DeleteSelected.Enabled = enabled;

            Menu_File_SaveArchive.Enabled = enabled;

            ToolBar_SaveArchive.Enabled = enabled;
            ToolBar_SaveAs.Enabled = enabled;
        }

        /// <summary>
        /// Sizes are truncated, not rounded, to one decimal place: the count is divided by a tenth
        /// of the unit, cut to an integer, and multiplied by 0.1. For example, 1536 bytes gives
        /// 1536/102.4 = 15, which is shown as 1.5 КБ. Counts below 100 are shown in bytes, and the
        /// number uses the current culture's decimal separator.
        /// </summary>
        private string BytesInFile(long count)
        {
            if (count < 100)
                return count.ToString() + " Б";
            else if (count < 1024 * 1024)
            {
                double curcount = ((int)(count / 102.4)) * 0.1;
                return curcount.ToString() + " КБ";
            }
            else if (count < 1024 * 1024 * 1024)
            {
                // For example, 5,000,000 bytes divided by 104,857.6 gives 47.68, which is cut to
                // 47 and shown as 4.7 МБ.
                double curcount = ((int)(count / (1024.0 * 102.4))) * 0.1;
                return curcount.ToString() + " МБ";
            }
            else
            {
                double curcount = ((int)(count / (1024.0 * 1024.0 * 102.4))) * 0.1;
                return curcount.ToString() + " ГБ";
            }
        }
        
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only signals a running worker to stop. The close is neither delayed nor waits for
            // the thread to end.
            Status.Interrupted = true;
        }
        #endregion
    }
}
