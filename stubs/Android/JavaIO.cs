// Stand-in for Java.IO (Mono.Android's binding of java.io): File, FileOutputStream,
// RandomAccessFile and IOException on top of System.IO, with Java's results: File operations
// answer true/false instead of throwing; streams throw Java.IO.IOException.
using System;
using System.IO;

namespace Java.IO
{
    public class IOException : Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class File : Java.Lang.Object
    {
        readonly string path;

        public File(string pathname)
        {
            if (pathname == null)
                throw new ArgumentNullException("pathname");
            path = Normalize(pathname);
        }

        public File(File parent, string child)
        {
            if (child == null)
                throw new ArgumentNullException("child");
            path = parent == null ? Normalize(child) : Normalize(parent.path + "/" + child);
        }

        /// <summary>The path, made absolute against the current directory if it is relative.</summary>
        public string AbsolutePath
        {
            get { return System.IO.Path.IsPathRooted(path) ? path : Normalize(Environment.CurrentDirectory + "/" + path); }
        }

        public bool Exists()
        {
            return System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        }

        /// <summary>Deletes the file or empty folder; false if it is not there or cannot be deleted.</summary>
        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(AbsolutePath))
                {
                    System.IO.File.Delete(AbsolutePath);
                    return true;
                }
                if (Directory.Exists(AbsolutePath))
                {
                    Directory.Delete(AbsolutePath, false);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>Creates the folder and its missing parents; false if it already exists or cannot be made.</summary>
        public bool Mkdirs()
        {
            if (Exists())
                return false;
            try
            {
                Directory.CreateDirectory(AbsolutePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Renames as rename(2) does: a file already at dest is replaced. False on failure.</summary>
        public bool RenameTo(File dest)
        {
            try
            {
                string from = AbsolutePath;
                string to = dest.AbsolutePath;
                if (System.IO.File.Exists(from))
                {
                    if (from == to)
                        return true;
                    if (System.IO.File.Exists(to))
                        System.IO.File.Delete(to);
                    System.IO.File.Move(from, to);
                    return true;
                }
                if (Directory.Exists(from))
                {
                    Directory.Move(from, to);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>The path as given (normalised: no repeated or trailing '/').</summary>
        public override string ToString()
        {
            return path;
        }

        static string Normalize(string p)
        {
            while (p.Contains("//"))
                p = p.Replace("//", "/");
            if (p.Length > 1 && p.EndsWith("/"))
                p = p.Substring(0, p.Length - 1);
            return p;
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        FileStream stream;

        /// <summary>Creates or truncates the file.</summary>
        public FileOutputStream(string name)
        {
            try
            {
                stream = new FileStream(name, FileMode.Create, FileAccess.Write);
            }
            catch (Exception e)
            {
                throw new IOException(name + ": open failed: " + e.Message);
            }
        }

        public void Write(byte[] buffer)
        {
            if (stream == null)
                throw new IOException("Stream Closed");
            stream.Write(buffer, 0, buffer.Length);
        }

        public void Close()
        {
            if (stream != null)
                stream.Dispose();
            stream = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }

    public class RandomAccessFile : Java.Lang.Object
    {
        FileStream stream;

        /// <summary>mode "r" reads an existing file; "rw" also writes, creating the file if needed.</summary>
        public RandomAccessFile(File file, string mode)
        {
            if (mode != "r" && mode != "rw")
                throw new ArgumentException("Invalid mode \"" + mode + "\"");
            try
            {
                stream = mode == "r"
                    ? new FileStream(file.AbsolutePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                    : new FileStream(file.AbsolutePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            }
            catch (Exception e)
            {
                throw new IOException(file + ": open failed: " + e.Message);
            }
        }

        public long Length()
        {
            return Open().Length;
        }

        /// <summary>Fills the whole buffer from the current position; IOException (EOF) if the file ends first.</summary>
        public void ReadFully(byte[] b)
        {
            FileStream s = Open();
            int done = 0;
            while (done < b.Length)
            {
                int n = s.Read(b, done, b.Length - done);
                if (n <= 0)
                    throw new IOException("EOF: the file ended after " + done + " of " + b.Length + " bytes");
                done += n;
            }
        }

        public void Close()
        {
            if (stream != null)
                stream.Dispose();
            stream = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        FileStream Open()
        {
            if (stream == null)
                throw new IOException("Stream Closed");
            return stream;
        }
    }
}
