/*
 * Checks the server for a newer app version, downloads its files and launches any APK among them.
 * CheckForUpdate asks for update info under a software name chosen by barcode-reader model and
 * returns an UpdateModel only when the server version is newer. Update then downloads each listed
 * file in base64 chunks into the public Downloads folder, adds each finished name to the model's
 * Files list, and passes the APK files to ShellHelper. All members are static.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Logistik.Helpers;
using Logistik.Models;
using MainService;
using System.Threading;
using Android;
using Environment = Android.OS.Environment;


namespace Logistik.Controllers
{
	public class UpdateController : Activity
	{
		/// <summary>
		/// Shared by the download loop and GetChunks: chunk k covers bytes k*65536 up to the next
		/// chunk.
		/// </summary>
		private const int CHUNKSIZE = 65536; // bytes

		/// <summary>
		/// Compares major, then minor, then build; the first difference decides. Running 2.3.5
		/// against server 2.4.0 is true, and against 2.3.5 or 2.3.4 it is false.
		/// </summary>
		private static bool ContainsUpdate(GetUpdateInformationResponse update)
		{
			if (update == null)
			{
				throw new ArgumentNullException("update");
			}

			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			ServerVersion newVersion = update.Version;

			if (newVersion.Major > currentVersion.Major)
			{
				return true;
			}
			if (newVersion.Major < currentVersion.Major)
			{
				return false;
			}

			if (newVersion.Minor > currentVersion.Minor)
			{
				return true;
			}
			if (newVersion.Minor < currentVersion.Minor)
			{
				return false;
			}
			if (newVersion.Build > currentVersion.Build)
			{
				return true;
			}

			// revision tas ej med i jämförelsen

			return false;
		}

		/// <summary>
		/// Same comparison for the lowercase version fields of TUpdateInformation.
		/// </summary>
		private static bool ContainsUpdate(TUpdateInformation update)
		{
			if (update == null)
			{
				throw new ArgumentNullException("update");
			}

			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			TVersion newVersion = update.version;

			if (newVersion.major > currentVersion.Major)
			{
				return true;
			}
			if (newVersion.major < currentVersion.Major)
			{
				return false;
			}


			if (newVersion.minor > currentVersion.Minor)
			{
				return true;
			}
			if (newVersion.minor < currentVersion.Minor)
			{
				return false;
			}
			if (newVersion.build > currentVersion.Build)
			{
				return true;
			}

			// revision tas ej med i jämförelsen

			return false;
		}
		/// <summary>
		/// Null means either no newer version or an error, which is only logged.
		/// </summary>
		public static async Task<UpdateModel> CheckForUpdate()
		{

			try
			{
				var r = await UpdateHelper.GetUpdateInfo(GetSoftwareName());

				if (ContainsUpdate(r))
				{
					return new UpdateModel(r);
				}
			}
			catch (Exception e)
			{
				Log.Error("Checking for update error", e.Message);
			}
			return null;
		}

		/// <summary>
		/// Returns false only when downloading throws; exceptions from InstallUpdate are not caught
		/// here.
		/// </summary>
		public static async Task<Boolean> Update(UpdateModel data, Context c)
		{
			try
			{
				await GetUpdate(data);
			}
			catch (Exception)
			{
				return false;
			}
			InstallUpdate(data, c);
			return true;
		}

		/// <summary>
		/// Validation errors are logged and rethrown to Update. An empty file list returns
		/// normally, so Update still goes on to install.
		/// </summary>
		private static async Task GetUpdate(UpdateModel data)
		{
			try
			{
				if (data == null)
				{
					throw new ArgumentNullException("data", "No update model");
				}
				if (data.UpdateInfo == null)
				{
					throw new ArgumentNullException("data", "Improper update data, updateinfo is null");
				}
				if (data.UpdateInfo.Files.Count == 0)
				{
					Log.Info("Update status", "Uppdatering fanns, men innehöll inga filer");
					return;
				}

				foreach (UpdateFile f in data.UpdateInfo.Files)
				{
					string localfilename = f.Filename;
					GetDownloadPath(localfilename);
					//Does file already exist? delete it
					if (File.Exists(localfilename))
					{
						File.Delete(localfilename);
					}
					
					// Files are fetched one after another, and a name is added to data.Files only
					// after its download finished.
					await DownloadFile(f, localfilename);
				
					// Blocks the calling thread for half a second after each file.
					Thread.Sleep(500);
					data.Files.Add(localfilename);
				}
				return;
			}
			catch (Exception e)
			{
				Log.Error("GetUpdate", e.Message);
				throw;
			}
		}
		/// <summary>
		/// Any existing file is deleted and the file is opened with CreateNew, so new data is never
		/// appended to an old copy.
		/// </summary>
		private static async Task DownloadFile(UpdateFile f, string localfilename)
		{

			var fullPath = GetDownloadPath(localfilename);
			if (System.IO.File.Exists(fullPath))
			{
				System.IO.File.Delete(fullPath);
			}
			using (FileStream fstr = new FileStream(fullPath, FileMode.CreateNew))
			{
				try
				{
					int totalChuncs = GetChunks(f);

					string software = GetSoftwareName();

					try
					{
						// Requests chunks while chunkno*CHUNKSIZE is below Size, e.g. 150000 bytes
						// fetches chunks 0, 1 and 2. A size of 0 yields an empty file.
						for (int chunkno = 0; chunkno * CHUNKSIZE < f.Size; chunkno++)
						{
							try
							{
								var result = await UpdateHelper.GetUpdateFile(software, f.Filename, chunkno);
								byte[] chunk = System.Convert.FromBase64String(result.BS64Data);
								fstr.Write(chunk, 0, chunk.Length);
							}
							catch (Exception e)
							{
								Log.Error("GetUpdateFile::Chunk", e.Message);
								// One failed chunk aborts the whole file. The finally blocks still
								// log and flush, and the partial file stays on disk.
								throw new Exception("Misslyckades att hämta del av fil:" + e.Message);
							}
						}
					}
					finally
					{
						Log.Info("DownloadingFiles", "Download finished");
					}
				}
				finally
				{
					fstr.Flush();
				}
			}

			using (MD5 md5 = MD5.Create())
			{
				using (var stream = File.OpenRead(fullPath))
				{
					// Stored as lowercase hex without dashes. Each downloaded file overwrites it,
					// so it ends up holding the hash of the last file.
					ApplicationController.LastMd5 = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
				}
			}
		}
		/// <summary>
		/// Resolves the name inside public Downloads and throws if the full path leaves that
		/// folder, e.g. "../x.apk". The trailing separator keeps a sibling folder such as
		/// "Downloads2" from passing the prefix check.
		/// </summary>
		private static string GetDownloadPath(string filename)
		{
			var path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
			var basePath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			var fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(path, filename));
			if (!fullPath.StartsWith(basePath, StringComparison.Ordinal))
			{
				throw new InvalidDataException("Invalid update file name: " + filename);
			}
			return fullPath;
		}

		private static string GetSoftwareName()
		{
			string software = "androidclient";
			// Only OldRS30 maps to "legacy1"; every other reader version gets "androidclient".
			switch (Globals.Instance.RS30BarcodeReaderVersion)
			{
				case Defs.RS30BarcodeReader.OldRS30:
					software = "legacy1";
					break;
				case Defs.RS30BarcodeReader.NewRS30:
					software = "androidclient";
					break;
				default:
					software = "androidclient";
					break;
			}
			return software;
		}

		/// <summary>
		/// Rounds up, e.g. 150000 bytes is 2 full chunks plus a remainder, giving 3.
		/// </summary>
		private static int GetChunks(UpdateFile f)
		{
			int chunks = (int)(f.Size / CHUNKSIZE);
			if (f.Size % CHUNKSIZE > 0)
			{
				chunks++;
			}

			return chunks;
		}

		/// <summary>
		/// Only files found in Downloads whose names end in APK, in any case, are launched. Each
		/// one waits two seconds first, and the other files are ignored.
		/// </summary>
		private static void InstallUpdate(UpdateModel data, Context c)
		{
			var path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
			Log.Info("Update", "Updating application");

			foreach (string f in data.Files)
			{
				if (System.IO.File.Exists(System.IO.Path.Combine(path, f)))
				{
                    if (f.ToUpper().EndsWith("APK"))
                    {
						Thread.Sleep(2000);
						ShellHelper shellhelp = new ShellHelper();
						shellhelp.ExecuteDownloadedFile(f, c);
					}
				}
			}
		}
	}
}
