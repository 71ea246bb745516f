using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SellaTo.DataTier.SQLite.lib
{
    /// <summary>
    /// The SQLite library loader. This class doe a simple thing: it loads the SQLite DLL, depending on the
    /// processor architecture of the operating system. 
    /// <br/><br/>
    /// This class is a bit convoluted, thanks to Microsoft's extreme shortsightedness. As <a href=
    /// "https://blogs.msdn.microsoft.com/dotnet/2012/04/30/embedding-native-libraries-in-a-net-assembly/"
    /// >explained here</a>, "native" (i.e. non-.NET) DLLs have to be statically deployed with the EXE. There is
    /// no way to embed one into a managed EXE in an elegant way, because Microsoft recklessly decided that
    /// managed EXEs are 100% architecture-independent for no good reason. Granted: it does take some additional
    /// steps to properly deploy the native DLLs with the EXE, but these additional steps else would have to be
    /// taken by the user. We can do better than that.
    /// </summary>
    public static class LibLoader
    {
        /// <summary>
        /// Deploy the correct SQLite library and perform the load.
        /// </summary>
        public static Assembly AssemblyResolveSQLite(object sender, ResolveEventArgs args)
        {
            // Only requests for System.Data.SQLite are handled; returning null lets the runtime
            // try other resolvers. The name must contain a comma, otherwise IndexOf returns -1 and
            // Substring throws.
            if (args.Name.Substring(0, args.Name.IndexOf(',')) != "System.Data.SQLite")
            {
                return null;
            }

            string shortName = @"System.Data.SQLite.dll";
            // The bitness of the running process, not of the operating system, picks the resource,
            // so a 32-bit process on 64-bit Windows gets the x86 library.
            string archDir = Environment.Is64BitProcess ? "x64" : "x86";
            string resourceName = "SellaTo.DataTier.SQLite.lib." + archDir + "." + shortName;

            // Read the embedded library resource into memory.
            byte[] data = null;
            using (Stream resource = 
                Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resource == null)
                {
                    // A missing resource for this architecture ends resolution quietly with null,
                    // the same as an unrelated assembly.
                    return null;
                }

                data = new byte[(int)resource.Length];
                // A single Read call is assumed to fill the whole buffer.
                resource.Read(data, 0, data.Length);
            }

            // Write the library pointed by resourceData to the file shortName in the temp directory.
            string fileName = Path.GetTempPath() + shortName;

            // Check if the file exists and has already been written correctly. This avoids replacing a webhost-
            // provided library with a conflicting one and avoids unnecessary computation. 
            bool isAlreadyEqual = false;
            // An existing file whose hash matches the embedded bytes is left untouched, so a copy
            // that is still in use is not overwritten.
            if (File.Exists(fileName))
            {
                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                {
                    // Both hashes are turned into hex strings without dashes only so they can be
                    // compared as strings; byte-for-byte equality of the hashes decides.
                    string embeddedChecksum = BitConverter.ToString(sha1.ComputeHash(data)).Replace("-", string.Empty);
                    byte[] fileBytes = File.ReadAllBytes(fileName);
                    string fileChecksum = BitConverter.ToString(sha1.ComputeHash(fileBytes)).Replace("-", string.Empty);
                    isAlreadyEqual = embeddedChecksum == fileChecksum;
                }
            }
            
            // A write is only attempted when the file is missing or differs, so the catch below is
            // reached only when replacement is required and fails.
            if (!isAlreadyEqual)
            {
                try
                {
                    File.WriteAllBytes(fileName, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    MessageBox.Show("A so-called Dynamic Link Library (DLL) with the name '" + shortName +
                        "' that is required by the application could not be initialzed, because another version of "
                        + "the same DLL exists in the temporary directory on your disk and cannot be replaced."
                        + "\n\nThis may have several causes. The most likely one is that the file is currently "
                        + "used by another application."
                        + "To solve this problem, close the conflicting application and try again. If it still "
                        + "fails, reboot your system, immediately start this application and repeat the operation "
                        + "that caused the failure. If it keeps failing, the cause may be another application "
                        + "that is automatically loaded when booting your system. You need to identify this "
                        + "application and prevent it from being automatically loaded. You may also try to clear "
                        + "the tempory directory with the help of a disk-cleanup tool.");
                    return null;
                }
            }

            // Keep the file open with read-only sharing until it is loaded, so that its content cannot be
            // replaced between the verification below and the load.
            FileStream pinned;
            try
            {
                // FileShare.Read lets other readers open the file but refuses writers, so its
                // content cannot change until this stream is disposed.
                pinned = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show("A so-called Dynamic Link Library (DLL) with the name '" + shortName +
                    "' that is required by the application could not be loaded from the temporary directory "
                    + "on your disk.");
                return null;
            }

            using (pinned)
            {
                // The content is checked again through the pinned stream because the file may have
                // changed between the hash check or write and the open.
                if (!HasContent(pinned, data))
                {
                    MessageBox.Show("A so-called Dynamic Link Library (DLL) with the name '" + shortName +
                        "' that is required by the application could not be loaded from the temporary directory "
                        + "on your disk.");
                    return null;
                }

                // Check the directory architecture of the DLL against the current process architecture.
                ProcessorArchitecture libArch = AssemblyName.GetAssemblyName(fileName).ProcessorArchitecture;
                bool architectureMismatch = false;
                if (Environment.Is64BitProcess)
                {
                    switch (libArch)
                    {
                        // MSIL assemblies are architecture-neutral and are accepted for both
                        // bitnesses; any other value, including None, is rejected.
                        case ProcessorArchitecture.MSIL:
                        case ProcessorArchitecture.IA64:
                        case ProcessorArchitecture.Amd64:
                            // Everything fine.
                            break;
                        default:
                            architectureMismatch = true;
                            break;
                    }
                }
                else
                {
                    switch (libArch)
                    {
                        case ProcessorArchitecture.MSIL:
                        case ProcessorArchitecture.X86:
                            // Everything fine.
                            break;
                        default:
                            architectureMismatch = true;
                            break;
                    }
                }

                if (architectureMismatch)
                {
                    MessageBox.Show("Processor architecture mismatch of " + shortName +
                            "\n\nA " + (Environment.Is64BitProcess ? "64" : "32") +
                            "-bit DLL was expected, but the processor architectur of the DLL is " +
                            libArch.ToString() + ".");
                    return null;
                }

                // Load the DLL from the temp directory and return it.
                try
                {
                    // The load happens inside the using block, so the file stays pinned until
                    // LoadFile has finished with it.
                    return Assembly.LoadFile(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    MessageBox.Show("A so-called Dynamic Link Library (DLL) with the name '" + shortName +
                        "' that is required by the application could not be loaded from the temporary directory "
                        + "on your disk.");
                    return null;
                }
            }
        }

        private static bool HasContent(Stream stream, byte[] expected)
        {
            // A length mismatch rejects the file before any bytes are read; a zero-length expected
            // buffer matches an empty file.
            if (stream.Length != expected.Length)
            {
                return false;
            }

            byte[] actual = new byte[expected.Length];
            int offset = 0;
            while (offset < actual.Length)
            {
                // Read may return fewer bytes than asked for, so it loops until the buffer is
                // full; a return of 0 before then means the stream ended early.
                int read = stream.Read(actual, offset, actual.Length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }

            for (int i = 0; i < expected.Length; i++)
            {
                if (actual[i] != expected[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
