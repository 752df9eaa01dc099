namespace PetkaArchiver
{
    partial class Form1
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Menu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_NewArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_OpenArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_UnpackArchives = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_File_SaveArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_File_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_File_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Add_Folder = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Add_Files = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Extract = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Extract_Selected = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Extract_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Delete_Selected = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Delete_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Edit_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit_Deselect = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help_About = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ToolBar_NewArchive = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_OpenArchive = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBar_AddFolder = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_AddFiles = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_DeleteSelected = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_DeleteAll = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBar_ExtractSelected = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_ExtractAll = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBarLabel_ArchiveNumber = new System.Windows.Forms.ToolStripLabel();
            this.ToolBar_ArchiveNumber = new System.Windows.Forms.ToolStripTextBox();
            this.ToolBar_Help = new System.Windows.Forms.ToolStripButton();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Add_Folder = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Add_Files = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Extract = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Extract_Selected = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Extract_All = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Delete_Selected = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Delete_All = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu_Deselect = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar_SaveArchive = new System.Windows.Forms.ToolStripButton();
            this.MenuStrip1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.ContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_File,
            this.Menu_Edit,
            this.Menu_Help});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.MenuStrip1.Size = new System.Drawing.Size(632, 26);
            this.MenuStrip1.TabIndex = 0;
            this.MenuStrip1.Text = "menuStrip1";
            // 
            // Menu_File
            // 
            this.Menu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_File_NewArchive,
            this.Menu_File_OpenArchive,
            this.Menu_File_UnpackArchives,
            this.Menu_File_Separator1,
            this.Menu_File_SaveArchive,
            this.Menu_File_Separator2,
            this.Menu_File_Cancel,
            this.Menu_File_Separator3,
            this.Menu_File_Exit});
            this.Menu_File.Name = "Menu_File";
            this.Menu_File.Size = new System.Drawing.Size(54, 22);
            this.Menu_File.Text = "&Файл";
            // 
            // Menu_File_NewArchive
            // 
            this.Menu_File_NewArchive.Name = "Menu_File_NewArchive";
            this.Menu_File_NewArchive.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.Menu_File_NewArchive.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_NewArchive.Text = "&Новый архив";
            this.Menu_File_NewArchive.Click += new System.EventHandler(this.NewArchive_Click);
            // 
            // Menu_File_OpenArchive
            // 
            this.Menu_File_OpenArchive.Name = "Menu_File_OpenArchive";
            this.Menu_File_OpenArchive.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.Menu_File_OpenArchive.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_OpenArchive.Text = "&Открыть архив...";
            this.Menu_File_OpenArchive.Click += new System.EventHandler(this.OpenArchive_Click);
            // 
            // Menu_File_UnpackArchives
            // 
            this.Menu_File_UnpackArchives.Name = "Menu_File_UnpackArchives";
            this.Menu_File_UnpackArchives.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.Menu_File_UnpackArchives.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_UnpackArchives.Text = "&Распаковать архивы...";
            this.Menu_File_UnpackArchives.Click += new System.EventHandler(this.UnpackArchives_Click);
            // 
            // Menu_File_Separator1
            // 
            this.Menu_File_Separator1.Name = "Menu_File_Separator1";
            this.Menu_File_Separator1.Size = new System.Drawing.Size(294, 6);
            // 
            // Menu_File_SaveArchive
            // 
            this.Menu_File_SaveArchive.Name = "Menu_File_SaveArchive";
            this.Menu_File_SaveArchive.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.Menu_File_SaveArchive.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_SaveArchive.Text = "&Сохранить архив...";
            this.Menu_File_SaveArchive.Click += new System.EventHandler(this.SaveArchive_Click);
            // 
            // Menu_File_Separator2
            // 
            this.Menu_File_Separator2.Name = "Menu_File_Separator2";
            this.Menu_File_Separator2.Size = new System.Drawing.Size(294, 6);
            // 
            // Menu_File_Cancel
            // 
            this.Menu_File_Cancel.Name = "Menu_File_Cancel";
            this.Menu_File_Cancel.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.Menu_File_Cancel.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_Cancel.Text = "О&тмена";
            this.Menu_File_Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Menu_File_Separator3
            // 
            this.Menu_File_Separator3.Name = "Menu_File_Separator3";
            this.Menu_File_Separator3.Size = new System.Drawing.Size(294, 6);
            // 
            // Menu_File_Exit
            // 
            this.Menu_File_Exit.Name = "Menu_File_Exit";
            this.Menu_File_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.Menu_File_Exit.Size = new System.Drawing.Size(297, 22);
            this.Menu_File_Exit.Text = "&Выход";
            this.Menu_File_Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // Menu_Edit
            // 
            this.Menu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Edit_Add,
            this.Menu_Edit_Extract,
            this.Menu_Edit_Delete,
            this.Menu_Edit_Separator1,
            this.Menu_Edit_SelectAll,
            this.Menu_Edit_Deselect});
            this.Menu_Edit.Name = "Menu_Edit";
            this.Menu_Edit.Size = new System.Drawing.Size(69, 22);
            this.Menu_Edit.Text = "&Правка";
            // 
            // Menu_Edit_Add
            // 
            this.Menu_Edit_Add.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Edit_Add_Folder,
            this.Menu_Edit_Add_Files});
            this.Menu_Edit_Add.Name = "Menu_Edit_Add";
            this.Menu_Edit_Add.Size = new System.Drawing.Size(235, 22);
            this.Menu_Edit_Add.Text = "&Добавить";
            // 
            // Menu_Edit_Add_Folder
            // 
            this.Menu_Edit_Add_Folder.Name = "Menu_Edit_Add_Folder";
            this.Menu_Edit_Add_Folder.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.Menu_Edit_Add_Folder.Size = new System.Drawing.Size(206, 22);
            this.Menu_Edit_Add_Folder.Text = "&Папку...";
            this.Menu_Edit_Add_Folder.Click += new System.EventHandler(this.AddFolder_Click);
            // 
            // Menu_Edit_Add_Files
            // 
            this.Menu_Edit_Add_Files.Name = "Menu_Edit_Add_Files";
            this.Menu_Edit_Add_Files.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F3)));
            this.Menu_Edit_Add_Files.Size = new System.Drawing.Size(206, 22);
            this.Menu_Edit_Add_Files.Text = "&Файлы...";
            this.Menu_Edit_Add_Files.Click += new System.EventHandler(this.AddFiles_Click);
            // 
            // Menu_Edit_Extract
            // 
            this.Menu_Edit_Extract.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Edit_Extract_Selected,
            this.Menu_Edit_Extract_All});
            this.Menu_Edit_Extract.Name = "Menu_Edit_Extract";
            this.Menu_Edit_Extract.Size = new System.Drawing.Size(235, 22);
            this.Menu_Edit_Extract.Text = "&Извлечь";
            // 
            // Menu_Edit_Extract_Selected
            // 
            this.Menu_Edit_Extract_Selected.Name = "Menu_Edit_Extract_Selected";
            this.Menu_Edit_Extract_Selected.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.Menu_Edit_Extract_Selected.Size = new System.Drawing.Size(205, 22);
            this.Menu_Edit_Extract_Selected.Text = "В&ыбранное...";
            this.Menu_Edit_Extract_Selected.Click += new System.EventHandler(this.ExtractSelected_Click);
            // 
            // Menu_Edit_Extract_All
            // 
            this.Menu_Edit_Extract_All.Name = "Menu_Edit_Extract_All";
            this.Menu_Edit_Extract_All.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.Menu_Edit_Extract_All.Size = new System.Drawing.Size(205, 22);
            this.Menu_Edit_Extract_All.Text = "В&се...";
            this.Menu_Edit_Extract_All.Click += new System.EventHandler(this.ExtractAll_Click);
            // 
            // Menu_Edit_Delete
            // 
            this.Menu_Edit_Delete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Edit_Delete_Selected,
            this.Menu_Edit_Delete_All});
            this.Menu_Edit_Delete.Name = "Menu_Edit_Delete";
            this.Menu_Edit_Delete.Size = new System.Drawing.Size(235, 22);
            this.Menu_Edit_Delete.Text = "&Удалить";
            // 
            // Menu_Edit_Delete_Selected
            // 
            this.Menu_Edit_Delete_Selected.Name = "Menu_Edit_Delete_Selected";
            this.Menu_Edit_Delete_Selected.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.Menu_Edit_Delete_Selected.Size = new System.Drawing.Size(209, 22);
            this.Menu_Edit_Delete_Selected.Text = "В&ыбранное...";
            this.Menu_Edit_Delete_Selected.Click += new System.EventHandler(this.DeleteSelected_Click);
            // 
            // Menu_Edit_Delete_All
            // 
            this.Menu_Edit_Delete_All.Name = "Menu_Edit_Delete_All";
            this.Menu_Edit_Delete_All.Size = new System.Drawing.Size(209, 22);
            this.Menu_Edit_Delete_All.Text = "В&се...";
            this.Menu_Edit_Delete_All.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // Menu_Edit_Separator1
            // 
            this.Menu_Edit_Separator1.Name = "Menu_Edit_Separator1";
            this.Menu_Edit_Separator1.Size = new System.Drawing.Size(232, 6);
            // 
            // Menu_Edit_SelectAll
            // 
            this.Menu_Edit_SelectAll.Name = "Menu_Edit_SelectAll";
            this.Menu_Edit_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.Menu_Edit_SelectAll.Size = new System.Drawing.Size(235, 22);
            this.Menu_Edit_SelectAll.Text = "&Выделить все";
            this.Menu_Edit_SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // Menu_Edit_Deselect
            // 
            this.Menu_Edit_Deselect.Name = "Menu_Edit_Deselect";
            this.Menu_Edit_Deselect.Size = new System.Drawing.Size(235, 22);
            this.Menu_Edit_Deselect.Text = "&Снять выделение";
            this.Menu_Edit_Deselect.Click += new System.EventHandler(this.Deselect_Click);
            // 
            // Menu_Help
            // 
            this.Menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Help_Help,
            this.Menu_Help_About});
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(77, 22);
            this.Menu_Help.Text = "Помо&щь";
            // 
            // Menu_Help_Help
            // 
            this.Menu_Help_Help.Name = "Menu_Help_Help";
            this.Menu_Help_Help.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.Menu_Help_Help.Size = new System.Drawing.Size(181, 22);
            this.Menu_Help_Help.Text = "&Справка";
            this.Menu_Help_Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // Menu_Help_About
            // 
            this.Menu_Help_About.Name = "Menu_Help_About";
            this.Menu_Help_About.Size = new System.Drawing.Size(181, 22);
            this.Menu_Help_About.Text = "&О программе";
            this.Menu_Help_About.Click += new System.EventHandler(this.About_Click);
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBar_NewArchive,
            this.ToolBar_OpenArchive,
            this.ToolBar_SaveAs,
            this.ToolBar_Separator1,
            this.ToolBar_AddFolder,
            this.ToolBar_AddFiles,
            this.ToolBar_DeleteSelected,
            this.ToolBar_DeleteAll,
            this.ToolBar_Separator2,
            this.ToolBar_ExtractSelected,
            this.ToolBar_ExtractAll,
            this.ToolBar_Separator3,
            this.ToolBarLabel_ArchiveNumber,
            this.ToolBar_ArchiveNumber,
            this.ToolBar_Help});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 26);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(632, 25);
            this.ToolStrip1.TabIndex = 1;
            this.ToolStrip1.Text = "toolStrip1";
            // 
            // ToolBar_NewArchive
            // 
            this.ToolBar_NewArchive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_NewArchive.Image = global::PetkaArchiver.Properties.Resources.newfile;
            this.ToolBar_NewArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_NewArchive.Name = "ToolBar_NewArchive";
            this.ToolBar_NewArchive.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_NewArchive.Text = "Новый архив";
            this.ToolBar_NewArchive.Click += new System.EventHandler(this.NewArchive_Click);
            // 
            // ToolBar_OpenArchive
            // 
            this.ToolBar_OpenArchive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_OpenArchive.Image = global::PetkaArchiver.Properties.Resources.open;
            this.ToolBar_OpenArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_OpenArchive.Name = "ToolBar_OpenArchive";
            this.ToolBar_OpenArchive.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_OpenArchive.Text = "Открыть архив...";
            this.ToolBar_OpenArchive.Click += new System.EventHandler(this.OpenArchive_Click);
            // 
            // ToolBar_SaveAs
            // 
            this.ToolBar_SaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_SaveAs.Image = global::PetkaArchiver.Properties.Resources.saveas1;
            this.ToolBar_SaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_SaveAs.Name = "ToolBar_SaveAs";
            this.ToolBar_SaveAs.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_SaveAs.Text = "Сохранить архив...";
            this.ToolBar_SaveAs.Click += new System.EventHandler(this.SaveArchive_Click);
            // 
            // ToolBar_Separator1
            // 
            this.ToolBar_Separator1.Name = "ToolBar_Separator1";
            this.ToolBar_Separator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolBar_AddFolder
            // 
            this.ToolBar_AddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_AddFolder.Image = global::PetkaArchiver.Properties.Resources.folderadd;
            this.ToolBar_AddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_AddFolder.Name = "ToolBar_AddFolder";
            this.ToolBar_AddFolder.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_AddFolder.Text = "Добавить папку...";
            this.ToolBar_AddFolder.Click += new System.EventHandler(this.AddFolder_Click);
            // 
            // ToolBar_AddFiles
            // 
            this.ToolBar_AddFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_AddFiles.Image = global::PetkaArchiver.Properties.Resources.filesadd;
            this.ToolBar_AddFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_AddFiles.Name = "ToolBar_AddFiles";
            this.ToolBar_AddFiles.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_AddFiles.Text = "Добавить файлы...";
            this.ToolBar_AddFiles.Click += new System.EventHandler(this.AddFiles_Click);
            // 
            // ToolBar_DeleteSelected
            // 
            this.ToolBar_DeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_DeleteSelected.Image = global::PetkaArchiver.Properties.Resources.deletesel;
            this.ToolBar_DeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_DeleteSelected.Name = "ToolBar_DeleteSelected";
            this.ToolBar_DeleteSelected.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_DeleteSelected.Text = "Удалить выбранное";
            this.ToolBar_DeleteSelected.Click += new System.EventHandler(this.DeleteSelected_Click);
            // 
            // ToolBar_DeleteAll
            // 
            this.ToolBar_DeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_DeleteAll.Image = global::PetkaArchiver.Properties.Resources.deleteall;
            this.ToolBar_DeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_DeleteAll.Name = "ToolBar_DeleteAll";
            this.ToolBar_DeleteAll.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_DeleteAll.Text = "Удалить все";
            this.ToolBar_DeleteAll.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // ToolBar_Separator2
            // 
            this.ToolBar_Separator2.Name = "ToolBar_Separator2";
            this.ToolBar_Separator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolBar_ExtractSelected
            // 
            this.ToolBar_ExtractSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_ExtractSelected.Image = global::PetkaArchiver.Properties.Resources.unpacksel;
            this.ToolBar_ExtractSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_ExtractSelected.Name = "ToolBar_ExtractSelected";
            this.ToolBar_ExtractSelected.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_ExtractSelected.Text = "Извлечь выбранное...";
            this.ToolBar_ExtractSelected.Click += new System.EventHandler(this.ExtractSelected_Click);
            // 
            // ToolBar_ExtractAll
            // 
            this.ToolBar_ExtractAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_ExtractAll.Image = global::PetkaArchiver.Properties.Resources.unpackall;
            this.ToolBar_ExtractAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_ExtractAll.Name = "ToolBar_ExtractAll";
            this.ToolBar_ExtractAll.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_ExtractAll.Text = "Извлечь все...";
            this.ToolBar_ExtractAll.Click += new System.EventHandler(this.ExtractAll_Click);
            // 
            // ToolBar_Separator3
            // 
            this.ToolBar_Separator3.Name = "ToolBar_Separator3";
            this.ToolBar_Separator3.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolBarLabel_ArchiveNumber
            // 
            this.ToolBarLabel_ArchiveNumber.Name = "ToolBarLabel_ArchiveNumber";
            this.ToolBarLabel_ArchiveNumber.Size = new System.Drawing.Size(147, 22);
            this.ToolBarLabel_ArchiveNumber.Text = "Номер архива (RSS)";
            // 
            // ToolBar_ArchiveNumber
            // 
            this.ToolBar_ArchiveNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ToolBar_ArchiveNumber.MaxLength = 2;
            this.ToolBar_ArchiveNumber.Name = "ToolBar_ArchiveNumber";
            this.ToolBar_ArchiveNumber.Size = new System.Drawing.Size(35, 25);
            this.ToolBar_ArchiveNumber.Text = "0";
            this.ToolBar_ArchiveNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ToolBar_ArchiveNumber_KeyPress);
            // 
            // ToolBar_Help
            // 
            this.ToolBar_Help.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolBar_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Help.Image = global::PetkaArchiver.Properties.Resources.help;
            this.ToolBar_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Help.Name = "ToolBar_Help";
            this.ToolBar_Help.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_Help.Text = "Справка";
            this.ToolBar_Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 426);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 11, 0);
            this.StatusStrip1.Size = new System.Drawing.Size(632, 22);
            this.StatusStrip1.TabIndex = 2;
            this.StatusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusLabel1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Location = new System.Drawing.Point(0, 398);
            this.ProgressBar1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(550, 25);
            this.ProgressBar1.TabIndex = 4;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Enabled = false;
            this.ButtonCancel.Location = new System.Drawing.Point(554, 398);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(78, 25);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "Отмена";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ListView1
            // 
            this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ListView1.ContextMenuStrip = this.ContextMenuStrip1;
            this.ListView1.Location = new System.Drawing.Point(0, 54);
            this.ListView1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ListView1.Name = "ListView1";
            this.ListView1.Size = new System.Drawing.Size(632, 338);
            this.ListView1.TabIndex = 6;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            this.ListView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Имя файла";
            this.columnHeader1.Width = 568;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Размер";
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenu_Add,
            this.ContextMenu_Extract,
            this.ContextMenu_Delete,
            this.ContextMenu_Separator1,
            this.ContextMenu_SelectAll,
            this.ContextMenu_Deselect});
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new System.Drawing.Size(212, 120);
            // 
            // ContextMenu_Add
            // 
            this.ContextMenu_Add.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenu_Add_Folder,
            this.ContextMenu_Add_Files});
            this.ContextMenu_Add.Name = "ContextMenu_Add";
            this.ContextMenu_Add.Size = new System.Drawing.Size(211, 22);
            this.ContextMenu_Add.Text = "&Добавить";
            // 
            // ContextMenu_Add_Folder
            // 
            this.ContextMenu_Add_Folder.Name = "ContextMenu_Add_Folder";
            this.ContextMenu_Add_Folder.Size = new System.Drawing.Size(150, 22);
            this.ContextMenu_Add_Folder.Text = "&Папку...";
            this.ContextMenu_Add_Folder.Click += new System.EventHandler(this.AddFolder_Click);
            // 
            // ContextMenu_Add_Files
            // 
            this.ContextMenu_Add_Files.Name = "ContextMenu_Add_Files";
            this.ContextMenu_Add_Files.Size = new System.Drawing.Size(150, 22);
            this.ContextMenu_Add_Files.Text = "&Файлы...";
            this.ContextMenu_Add_Files.Click += new System.EventHandler(this.AddFiles_Click);
            // 
            // ContextMenu_Extract
            // 
            this.ContextMenu_Extract.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenu_Extract_Selected,
            this.ContextMenu_Extract_All});
            this.ContextMenu_Extract.Name = "ContextMenu_Extract";
            this.ContextMenu_Extract.Size = new System.Drawing.Size(211, 22);
            this.ContextMenu_Extract.Text = "&Извлечь";
            // 
            // ContextMenu_Extract_Selected
            // 
            this.ContextMenu_Extract_Selected.Name = "ContextMenu_Extract_Selected";
            this.ContextMenu_Extract_Selected.Size = new System.Drawing.Size(181, 22);
            this.ContextMenu_Extract_Selected.Text = "В&ыбранное...";
            this.ContextMenu_Extract_Selected.Click += new System.EventHandler(this.ExtractSelected_Click);
            // 
            // ContextMenu_Extract_All
            // 
            this.ContextMenu_Extract_All.Name = "ContextMenu_Extract_All";
            this.ContextMenu_Extract_All.Size = new System.Drawing.Size(181, 22);
            this.ContextMenu_Extract_All.Text = "В&се...";
            this.ContextMenu_Extract_All.Click += new System.EventHandler(this.ExtractAll_Click);
            // 
            // ContextMenu_Delete
            // 
            this.ContextMenu_Delete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenu_Delete_Selected,
            this.ContextMenu_Delete_All});
            this.ContextMenu_Delete.Name = "ContextMenu_Delete";
            this.ContextMenu_Delete.Size = new System.Drawing.Size(211, 22);
            this.ContextMenu_Delete.Text = "&Удалить";
            // 
            // ContextMenu_Delete_Selected
            // 
            this.ContextMenu_Delete_Selected.Name = "ContextMenu_Delete_Selected";
            this.ContextMenu_Delete_Selected.Size = new System.Drawing.Size(181, 22);
            this.ContextMenu_Delete_Selected.Text = "В&ыбранное...";
            this.ContextMenu_Delete_Selected.Click += new System.EventHandler(this.DeleteSelected_Click);
            // 
            // ContextMenu_Delete_All
            // 
            this.ContextMenu_Delete_All.Name = "ContextMenu_Delete_All";
            this.ContextMenu_Delete_All.Size = new System.Drawing.Size(181, 22);
            this.ContextMenu_Delete_All.Text = "В&се...";
            this.ContextMenu_Delete_All.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // ContextMenu_Separator1
            // 
            this.ContextMenu_Separator1.Name = "ContextMenu_Separator1";
            this.ContextMenu_Separator1.Size = new System.Drawing.Size(208, 6);
            // 
            // ContextMenu_SelectAll
            // 
            this.ContextMenu_SelectAll.Name = "ContextMenu_SelectAll";
            this.ContextMenu_SelectAll.Size = new System.Drawing.Size(211, 22);
            this.ContextMenu_SelectAll.Text = "Выделить все";
            this.ContextMenu_SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // ContextMenu_Deselect
            // 
            this.ContextMenu_Deselect.Name = "ContextMenu_Deselect";
            this.ContextMenu_Deselect.Size = new System.Drawing.Size(211, 22);
            this.ContextMenu_Deselect.Text = "Снять выделение";
            this.ContextMenu_Deselect.Click += new System.EventHandler(this.Deselect_Click);
            // 
            // ToolBar_SaveArchive
            // 
            this.ToolBar_SaveArchive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_SaveArchive.Image = global::PetkaArchiver.Properties.Resources.save;
            this.ToolBar_SaveArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_SaveArchive.Name = "ToolBar_SaveArchive";
            this.ToolBar_SaveArchive.Size = new System.Drawing.Size(23, 22);
            this.ToolBar_SaveArchive.Text = "Сохранить архив...";
            this.ToolBar_SaveArchive.Click += new System.EventHandler(this.SaveArchive_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 448);
            this.Controls.Add(this.ListView1);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.MenuStrip1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MenuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Name = "Form1";
            this.Text = "PetkaArchiver v1.3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip MenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Menu_File;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help;
        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripButton ToolBar_NewArchive;
        private System.Windows.Forms.ToolStripButton ToolBar_OpenArchive;
        private System.Windows.Forms.ToolStripButton ToolBar_SaveArchive;
        private System.Windows.Forms.ToolStripButton ToolBar_SaveAs;
        private System.Windows.Forms.ToolStripSeparator ToolBar_Separator1;
        private System.Windows.Forms.ToolStripButton ToolBar_AddFolder;
        private System.Windows.Forms.ToolStripButton ToolBar_AddFiles;
        private System.Windows.Forms.ToolStripButton ToolBar_DeleteSelected;
        private System.Windows.Forms.ToolStripButton ToolBar_DeleteAll;
        private System.Windows.Forms.ToolStripSeparator ToolBar_Separator2;
        private System.Windows.Forms.ToolStripButton ToolBar_ExtractSelected;
        private System.Windows.Forms.ToolStripButton ToolBar_ExtractAll;
        private System.Windows.Forms.ToolStripSeparator ToolBar_Separator3;
        private System.Windows.Forms.ToolStripLabel ToolBarLabel_ArchiveNumber;
        private System.Windows.Forms.ToolStripTextBox ToolBar_ArchiveNumber;
        private System.Windows.Forms.ToolStripButton ToolBar_Help;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_NewArchive;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_OpenArchive;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_UnpackArchives;
        private System.Windows.Forms.ToolStripSeparator Menu_File_Separator1;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_SaveArchive;
        private System.Windows.Forms.ToolStripSeparator Menu_File_Separator2;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_Exit;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Extract;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Extract_Selected;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Extract_All;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Add;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Add_Folder;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Add_Files;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Delete;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Delete_Selected;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Delete_All;
        private System.Windows.Forms.ToolStripSeparator Menu_Edit_Separator1;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem Menu_Edit_Deselect;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help_Help;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help_About;
        private System.Windows.Forms.StatusStrip StatusStrip1;
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.ListView ListView1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem Menu_File_Cancel;
        private System.Windows.Forms.ToolStripSeparator Menu_File_Separator3;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Add;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Add_Folder;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Add_Files;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Extract;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Extract_Selected;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Extract_All;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Delete_Selected;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Delete_All;
        private System.Windows.Forms.ToolStripSeparator ContextMenu_Separator1;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem ContextMenu_Deselect;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
