using System.IO;

namespace PetkaArchiver
{
    // Элемент списка файлов или архива
    public class FileDescription
    {
        #region Attributes

        public string Folder;
        public string RelativePath;
        public long Offset;
        public long Size;
        public ArchiveType ArcType;

        // С разделителем системы: так же, как пути из диалогов (под Mono — '/')
        public string AbsolutePath
        {
            get { return (Folder + "\\" + RelativePath).Replace('\\', Path.DirectorySeparatorChar); }
        }

        #endregion

        #region Methods

        public FileDescription()
        {
        }

        public FileDescription(string folder, string relativePath, long offset, ArchiveType arcType)
        {
            Folder = folder;
            RelativePath = relativePath;
            Offset = offset;
            ArcType = arcType;
        }

        // Последние n символов пути (весь путь, если он короче)
        public string LastSymbols(int n)
        {
            return RelativePath.Length > n ? RelativePath.Substring(RelativePath.Length - n) : RelativePath;
        }

        #endregion
    }
}
