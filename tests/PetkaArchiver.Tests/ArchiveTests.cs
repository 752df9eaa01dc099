/*
 * Round-trip tests of Op against real files in a fresh temp folder: each packs or hand-builds an
 * archive, drives the static Archive and Status state through Op, and checks the bytes written to
 * disk. The constructor resets that state because static fields outlive each test instance, and
 * Dispose deletes the folder. Helpers pack two fixed source files, reopen and extract them, and
 * build MULT input with zlib-packed frames; AssertBmp reads back the frame bitmaps.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zlib;
using PetkaArchiver;
using Xunit;

namespace PetkaArchiver.Tests
{
    public class ArchiveTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string output;
        /// <summary>
        /// Byte values 0 to 255, then 0 to 43 again as the cast wraps, 300 in all.
        /// </summary>
        private readonly byte[] second = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
        // Красный, зелёный, синий, затем серые: палитра MULT не похожа на индекс RSS
        private static readonly int[] Palette = new[] { 0xFF0000, 0x00FF00, 0x0000FF }.Concat(Enumerable.Range(3, 253).Select(i => i * 0x010101)).ToArray();

        public ArchiveTests()
        {
            output = Path.Combine(dir, "out");
            Directory.CreateDirectory(output);
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllBytes(Path.Combine(dir, "src", "a.bin"), new byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(dir, "src", "sub", "b.bin"), second);
            // Archive and Status are static, so a stopped or interrupted state from an earlier
            // test would otherwise carry into this one.
            Archive.Clean();
            Status.Stopped = Status.Interrupted = false;
            Status.Value = 0;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        #region Helpers

        // Как SaveArchive_Click: список файлов с диска, имя и тип архива, Op.PackArchive
        private string Pack(ArchiveType type, int archiveNumber)
        {
            string src = Path.Combine(dir, "src");
            // Relative paths use a backslash even where the system uses '/', since AbsolutePath
            // converts them.
            Archive.Files = new[] { new FileDescription(src, "a.bin", 0, Op.ArcType), new FileDescription(src, "sub\\b.bin", 0, Op.ArcType) };
            Archive.FileName = Path.Combine(dir, "test." + type.ToString().ToLower());
            Archive.ArcType = type;
            Archive.ArchiveNumber = archiveNumber;
            Op.PackArchive();
            return Archive.FileName;
        }

        private void OpenAndExtractAll(string path)
        {
            Op.OpenArchive(path);
            Assert.True(Archive.IsOpened);
            Assert.Equal(new[] { "a.bin", "sub\\b.bin" }, Archive.Files.Select(f => f.RelativePath));
            Assert.Equal(new long[] { 3, 300 }, Archive.Files.Select(f => f.Size));
            // Packing already left Value at Maximum, so it is cleared first to keep that leftover
            // from satisfying the Finished check after unpacking.
            Status.Value = 0;
            Op.UnpackArchive(Archive.FileName, output, 0, 1);
            Assert.True(Status.Finished);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(output, "a.bin")));
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(output, "sub", "b.bin")));
        }

        private static byte[] Bytes(Action<BinaryWriter> write)
        {
            MemoryStream stream = new MemoryStream();
            write(new BinaryWriter(stream));
            return stream.ToArray();
        }

        // Точки BMP, записанного сверху вниз, как индексы палитры
        private void AssertBmp(string name, int width, params int[] colors)
        {
            byte[] bmp = File.ReadAllBytes(Path.Combine(output, name));
            // Width sits at byte 18 and the negative height at 22; with 4 bytes a pixel there is
            // no row padding, so 2x2 pixels make 54 + 16 = 70 bytes, and each pixel read as a
            // little-endian int equals the palette's 0xRRGGBB value.
            Assert.Equal(width, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(-colors.Length / width, BitConverter.ToInt32(bmp, 22));
            Assert.Equal(54 + 4 * colors.Length, bmp.Length);
            Assert.Equal(colors.Select(c => Palette[c]), Enumerable.Range(0, colors.Length).Select(i => BitConverter.ToInt32(bmp, 54 + 4 * i)));
        }

        // MULT 2x2: палитра, индекс с 0x4000, кадры по 0x44 байта заголовка и zlib-пары (цвет, (повторы - 1) << 4)
        private string Mult()
        {
            // Following the layout above, frame 0 is colour 0 twice then 1 twice, giving 0, 0, 1,
            // 1; frame 1 is 1 once, 0 twice, 1 once, giving 1, 0, 0, 1.
            byte[][] frames = { new byte[] { 0, 0x10, 1, 0x10 }, new byte[] { 1, 0, 0, 0x10, 1, 0 } };
            string path = Path.Combine(dir, "m.mult");
            File.WriteAllBytes(path, Bytes(w =>
            {
                w.Write(frames.Length);
                w.Write(Palette.Length);
                Array.ForEach(Palette, w.Write);
                // Moving past the end of a MemoryStream and writing fills the gap with zeros.
                w.BaseStream.Position = 0x4000;
                foreach (byte[] frame in frames)
                {
                    byte[] packed = ZlibStream.CompressBuffer(frame);
                    w.Write(0x44 + packed.Length);
                    w.Write(new byte[60]);
                    w.Write(2);
                    w.Write(2);
                    w.Write(packed);
                }
            }));
            return path;
        }

        #endregion

        [Fact]
        public void StrSaveOpenAndExtractAll()
        {
            string path = Pack(Str.ArcType, 0);
            Assert.True(Status.Finished);
            Assert.False(Status.Stopped);
            OpenAndExtractAll(path);

            // Файл, который не открылся при записи, пропускается: индекс и смещение второго сдвигаются на его место
            using (new FileStream(Path.Combine(dir, "src", "a.bin"), FileMode.Open, FileAccess.Read, FileShare.None))
                path = Pack(Str.ArcType, 0);
            byte[] data = File.ReadAllBytes(path);
            // With a.bin locked and skipped, only b.bin's 300 bytes lie between the 8-byte start
            // and the index, whose position is read from byte 4.
            int index = BitConverter.ToInt32(data, 4);
            Assert.Equal(8 + 300, index);
            Assert.Equal(new[] { 1, 0, 8, 300 }, Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(data, index + 4 * i)));
        }

        [Fact]
        public void RssSaveWithNumberOpenAndExtractAll()
        {
            string path = Pack(Rss.ArcType, 7);
            Assert.True(Status.Finished);
            Assert.Equal(7, BitConverter.ToInt32(File.ReadAllBytes(path), 4 + 88));
            OpenAndExtractAll(path);
        }

        [Fact]
        public void LstWadOpensAndExtractSelectedReadsTheWad()
        {
            string lst = Path.Combine(dir, "pack.lst");
            // The list names dir\two at offset 2 with length 3 in the WAD, so extracting only
            // index 1 must give 5, 6, 7 and leave one unwritten.
            File.WriteAllBytes(Path.Combine(dir, "pack.wad"), new byte[] { 9, 9, 5, 6, 7 });
            File.WriteAllBytes(lst, Bytes(w =>
            {
                w.Write("XWAD LIST\0".ToCharArray());
                w.Write(2);
                w.Write(0);
                w.Write("one\0".ToCharArray());
                w.Write(0);
                w.Write(2);
                w.Write(0);
                w.Write("dir\\two\0".ToCharArray());
                w.Write(2);
                w.Write(3);
            }));

            Op.OpenArchive(lst);
            // Passed the .lst name; ExtractSelected swaps in pack.wad from the same folder.
            Op.ExtractSelected(Archive.FileName, output, Archive.Files, new[] { 1 });

            Assert.Equal(new[] { "one", "dir\\two" }, Archive.Files.Select(f => f.RelativePath));
            Assert.True(Status.Finished);
            Assert.Equal(new byte[] { 5, 6, 7 }, File.ReadAllBytes(Path.Combine(output, "dir", "two")));
            Assert.False(File.Exists(Path.Combine(output, "one")));
        }

        [Fact]
        public void UnpackArchivesWritesStrFilesAndMultFrames()
        {
            string str = Pack(Str.ArcType, 0);
            // Cleared after packing so Finished below reflects the batch run only.
            Status.Value = 0;

            Op.UnpackArchives(new[] { str, Mult() }, output);

            Assert.True(Status.Finished);
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(output, "sub", "b.bin")));
            AssertBmp("m.0000.bmp", 2, 0, 0, 1, 1);
            AssertBmp("m.0001.bmp", 2, 1, 0, 0, 1);
        }

        [Fact]
        public void UnpackArchivesWritesFlcFrames()
        {
            // Each chunk is a size that counts its own 6-byte head, a 16-bit type, then the data.
            Func<int, byte[], byte[]> chunk = (type, data) => Bytes(w => { w.Write(6 + data.Length); w.Write((short)type); w.Write(data); });
            Func<byte[][], byte[]> frame = chunks => chunk(0xF1FA, Bytes(w => { w.Write((short)chunks.Length); w.Write(new byte[8]); Array.ForEach(chunks, w.Write); }));
            byte[] color256 = chunk(4, new byte[] { 1, 0, 0, 3, 255, 0, 0, 0, 255, 0, 0, 0, 255 });
            // Строки 4 точки: повтор 1 четыре раза; копия 2 байт, повтор 1 дважды
            byte[] byteRun = chunk(15, new byte[] { 1, 4, 1, 2, 0xFE, 2, 0, 2, 1 });
            // Пропуск строки, затем 2 пакета: пара 0,0 один раз; копия пары 2,2
            byte[] deltaFlc = chunk(7, new byte[] { 1, 0, 0xFF, 0xFF, 2, 0, 0, 0xFF, 0, 0, 0, 1, 2, 2 });
            byte[] body = Bytes(w => { w.Write(chunk(0xF100, new byte[2])); w.Write(frame(new[] { color256, byteRun })); w.Write(frame(new[] { deltaFlc })); });
            string path = Path.Combine(dir, "f.flc");
            File.WriteAllBytes(path, Bytes(w =>
            {
                w.Write(128 + body.Length);
                // The two output frames of 4 by 2 pixels checked below must agree with the 2, 4, 2
                // written here.
                new short[] { unchecked((short)0xAF12), 2, 4, 2, 8 }.ToList().ForEach(w.Write);
                w.BaseStream.Position = 80;
                // The value at offset 80 is where the body starts, 128, the end of the header.
                w.Write(128);
                w.BaseStream.Position = 128;
                w.Write(body);
            }));

            Op.UnpackArchives(new[] { path }, output);

            Assert.True(Status.Finished);
            // Per the chunk comments, frame 0 is row 1 as colour 1 four times and row 2 as copied
            // 2, 0 then 1 twice; frame 1 keeps row 1, then writes the pair 0, 0 and copies 2, 2.
            AssertBmp("f.0000.bmp", 4, 1, 1, 1, 1, 2, 0, 1, 1);
            AssertBmp("f.0001.bmp", 4, 1, 1, 1, 1, 0, 0, 2, 2);
        }

        [Fact]
        public void CancelBeforeRunEndsStopped()
        {
            // Set before packing, so Pack stops without leaving an archive; the next test's
            // constructor clears the flag again.
            Status.Interrupted = true;
            string path = Pack(Str.ArcType, 0);
            Assert.True(Status.Stopped);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void FileThatIsNoArchiveLeavesFilesNull()
        {
            string path = Path.Combine(dir, "text.str");
            File.WriteAllText(path, "просто текст, а не архив");
            // Plain text matches no detector, so the list stays null.
            Op.OpenArchive(path);
            Assert.Null(Archive.Files);
            Assert.False(Archive.IsOpened);
        }

        [Fact]
        public void RssDetectRefusesEntriesWithDifferentNumbers()
        {
            string path = Pack(Rss.ArcType, 3);
            Assert.True(Rss.DetectArchive(path));
            byte[] data = File.ReadAllBytes(path);
            // One byte is patched so that one entry's number differs from the packed 3.
            data[4 + 92 + 88] = 4;
            File.WriteAllBytes(path, data);
            Assert.False(Rss.DetectArchive(path));
        }
    }
}
