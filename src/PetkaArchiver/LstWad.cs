/*
 * Reads, detects and extracts a two-file archive: a .lst index that lists the entries and a .wad
 * file that holds their data. OpenArchive opens the index, checks its signature with DetectArchive
 * and turns each record into a FileDescription. UnpackArchive then seeks through the .wad file to
 * each entry's offset and copies its bytes out. All reading and writing goes through the shared
 * static streams Op.sr and Op.sw, so each step must finish with its stream before the next one
 * reassigns it. Status holds the progress text and bar for the whole run.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PetkaArchiver
{
    public class LstWad
    {
        
		/// <summary>
		/// Stamped on every parsed entry and copied into Archive.ArcType, but only after a whole
		/// index has been read.
		/// </summary>
		public static readonly ArchiveType ArcType = ArchiveType.LstWad;
		
		protected static readonly string Lst = ".lst";
        protected static readonly string Wad = ".wad";
        
        /// <summary>
        /// Returns one FileDescription per index record, or null after reporting the error through
        /// Op.ThrowError. Each record's offset points into the .wad file, not the index.
        /// </summary>
        public static FileDescription[] OpenArchive(string archivePath)
        {
            //Файл wad или дополнительного файла нет - ошибка открытия архива
            string indexExt = Path.GetExtension(archivePath).ToLower();
            string basePath = Path.GetDirectoryName(archivePath) + @"\" + Path.GetFileNameWithoutExtension(archivePath);
            string otherExt = Wad;
            // A .wad path swaps both extensions to .lst, so the .lst file is opened as the index
            // and must exist. Any other path is opened as the index itself and needs a sibling
            // .wad. For example, "a.wad" opens "a.lst", and "a.lst" opens "a.lst" and checks for
            // "a.wad".
            if(indexExt == Wad)
                indexExt = otherExt = Lst;
            if(!File.Exists(basePath + otherExt))
            {
                Op.ThrowError("Отсутствует другой файл архива или архив имеет неизвестный формат", "Ошибка", "Прервано");
                return null; 
            }

            FileDescription[] fd = null;
            try
            {
                Op.sr = new FileStream(basePath + indexExt, FileMode.Open, FileAccess.Read, FileShare.Read);
                // DetectArchive must run before the count is read, because it leaves the stream
                // just past the 10-byte signature where the file count starts.
                if(!DetectArchive())
                {
                    Op.ThrowError("Это не LST-архив!", "Ошибка", "Прервано - ошибка чтения файла");
                    return null;
                }
                int filesCount = (int)Op.ReadDword();
                fd = new FileDescription[filesCount];
                for(int i = 0; i < filesCount; i++)
                {
                    // Each record starts with 4 bytes that are skipped before the name, offset and
                    // size.
                    Op.sr.Position += 4;
                    fd[i] = new FileDescription();
                    fd[i].RelativePath = Op.ReadString();
                    fd[i].Offset = Op.ReadDword();
                    fd[i].Size = Op.ReadDword();
                    fd[i].Folder = Archive.ArcFile;
                    fd[i].ArcType = ArcType;
                }
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return null;
            }
            Archive.ArcType = ArcType;
            Op.sr.Close();
            return fd;
        }

        /// <summary>
        /// Rewinds the shared stream and compares two dwords and one word against fixed values. The
        /// &amp;&amp; chain stops at the first mismatch, so the stream position on a false result
        /// varies.
        /// </summary>
        public static bool DetectArchive()
        {
            Op.sr.Position = 0;
            return Op.ReadDword() == 0x44415758 && Op.ReadDword() == 0x53494C20 && Op.ReadWord() == 84;
        }

        /// <summary>
        /// Returns false without opening anything when the companion file is missing. It uses the
        /// same extension swap as OpenArchive.
        /// </summary>
        public static bool DetectArchive(string archivePath)
        {
            try
            {
                string indexExt = Path.GetExtension(archivePath).ToLower();
                string basePath = Path.GetDirectoryName(archivePath) + @"\" + Path.GetFileNameWithoutExtension(archivePath);
                string otherExt = Wad;
                if(indexExt == Wad)
                    indexExt = otherExt = Lst;
                if(!File.Exists(basePath + otherExt))
                    return false;
                Op.sr = new FileStream(basePath + indexExt, FileMode.Open, FileAccess.Read, FileShare.Read);
                return DetectArchive();
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return false;
            }
            finally
            {
                // Op.sr is always closed here, after either a match or a failure, so callers must
                // open it again.
                if(Op.sr != null)
                    Op.sr.Close();
            }
        }
        
        /// <summary>
        /// index and count place this archive's share of the progress bar when several archives are
        /// unpacked in one run.
        /// </summary>
        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            Status.Text = "Приготавливаемся...";
            FileDescription[] fd = OpenArchive(archivePath);
            if(fd == null)
            {
                Op.ThrowError("Ошибка чтения файла!", "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            try
            {
                // The data stream is always the .wad file next to archivePath, whichever of the
                // two files was passed in.
                Op.sr = new FileStream(Path.GetDirectoryName(archivePath) + @"\" + 
                    Path.GetFileNameWithoutExtension(archivePath) + Wad, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch
            {
                Op.ThrowError("Ошибка чтения файла!", "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            if(Op.CheckStopped())
                return;

            int filesCount = fd.Length;
            // Each archive gets filesCount + 2 steps: one before the files, one per file and one
            // at the end. For example, with 5 files, count 3 and index 1, Maximum is 21 and Value
            // starts at 8.
            Status.Maximum = (filesCount + 2) * count;
            Status.Value = (filesCount + 2)*index + 1;

            //Извлечение разархивированных файлов
            for(int j = 0; j < filesCount; j++)
            {
                // The seek must happen before the copy, because the reads and the block-wise
                // fallback both use the shared Op.sr at its current position.
                Op.sr.Position = fd[j].Offset;
                Status.Text = "Извлечение файла " + fd[j].RelativePath + "...";
                string fName = folderPath + "\\" + fd[j].RelativePath;
                // An entry whose name resolves outside folderPath, such as one that contains "..",
                // is not written, but it still advances the bar so the totals match.
                if(!IsInsideFolder(folderPath, fName))
                {
                    Status.Value++;
                    continue;
                }
                Op.CreateDirectories(folderPath, fd[j].RelativePath);
                try
                {
                    Op.sw = new FileStream(fName, FileMode.Create, FileAccess.Write, FileShare.Read);
                }
                catch(Exception err)
                {
                    Op.ThrowError("Ошибка записи файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка записи файла");
                    return;
                }
                try
                {
                    // First it tries to copy the whole entry at once. If the buffer can't be
                    // allocated or the copy fails, the catch below handles it.
                    byte[] buf = new byte[fd[j].Size];
                    Op.sr.Read(buf, 0, buf.Length);
                    Op.sw.Write(buf, 0, buf.Length);
                    buf = null;
                }
                catch
                {
                    //Если файл слишком велик либо недостаточно памяти - пишем блоками, 
                    //если размер блока недостаточен - уменьшаем в 2 раза....
                    int blockSize = 16777216;
                    // The fallback passes the entry's Size, so only that entry's bytes are meant
                    // to be copied from the current position.
                    Exception result = Op.WriteBlocks(ref blockSize, fd[j].Size, 0);
                    if(result != null)
                    {
                        Op.ThrowError("Ошибка записи файла!\n\n" + result.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }
                }
                finally
                {
                    if(Op.sw != null)
                        Op.sw.Close();
                }
                Status.Value++;
                if(Op.CheckStopped())
                    return;
            }
            if(Op.sr != null)
                Op.sr.Close();
            Status.Value++; //Всегда - что бы полоса была закрашенна зеленым
        }

        /// <summary>
        /// Resolves both paths and checks for a prefix match with a trailing backslash, so "C:\out"
        /// does not match "C:\outside\x". Any exception while resolving counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string fName)
        {
            try
            {
                string baseFull = Path.GetFullPath(folderPath + "\\");
                string full = Path.GetFullPath(fName);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
