/*
 * Holds, as static fields, the one file list or opened archive that Op reads and changes;
 * FilesCount treats a null list as empty.
 */
namespace PetkaArchiver
{
    // Создаваемый список файлов или открытый архив
    public static class Archive
    {
        #region Attributes

        public static string FileName;
        public static FileDescription[] Files;
        public static ArchiveType ArcType;
        public static int ArchiveNumber;
        public static bool IsOpened;

        public static int FilesCount
        {
            get { return Files == null ? 0 : Files.Length; }
        }

        // Элементы открытого архива читаются из самого файла архива
        public static string ArcFile
        {
            get { return FileName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets every field; Op.OpenArchive calls it first, so a failed open leaves no earlier
        /// list behind.
        /// </summary>
        public static void Clean()
        {
            Files = null;
            FileName = null;
            ArcType = ArchiveType.Empty;
            ArchiveNumber = 0;
            IsOpened = false;
        }

        #endregion
    }
}
