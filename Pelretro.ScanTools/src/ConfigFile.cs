/*
 * Holds one configuration file's bytes in a MemoryStream that mirrors a local copy, which is first
 * obtained from a remote path either by a plain file copy or through a messaging connection's file
 * transfer. The constructors pick the route: with no connection or an empty remote name
 * LoadFromFile is used, otherwise RetrieveFile. Both set the names, create the local folder, fetch
 * the file only when no local copy exists, and then read it into the stream unless loading is
 * deferred. FileContent loads lazily on first access. GetString, SetString, ContentEquals and
 * SaveModified read or replace that stream under ContentLock, and SaveModified writes changed
 * content back to the local path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Pelretro.Config;
using Pelretro.Messaging;

namespace Pelretro.ScanTools
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public class ConfigFile : IDisposable
	{
		/// <summary>
		/// This is the only value recorded in LastErrors, and SaveModified adds it for every failed
		/// save, not just for read-only files.
		/// </summary>
		public enum LastErrorsEnum
		{
			SaveErrorWriteProtected
		}

		private string configType;
		private string localFileName;
		private string remoteFileName;
		/// <summary>
		/// The FileContent getter rewinds this stream on every access, so each reader starts at
		/// byte 0 and each writer in SetString overwrites from the start.
		/// </summary>
		private MemoryStream fileContent;
		private bool contentChanged;
		/// <summary>
		/// LoadFromFile skips File.Copy while this is true, so an existing or already copied local
		/// file is not overwritten again.
		/// </summary>
		private bool copied;
		private bool loaded;
		/// <summary>
		/// Set by any failed folder creation, copy, move or read; while it is true the FileContent
		/// getter no longer attempts a lazy load.
		/// </summary>
		private bool loadError;
		private bool disposed;

		private string DebuggerDisplay	// used to automatically get a useful string representation in the debugger
		{
			get
			{
				return string.Format("{0} - {1}",
					Path.GetFileName(this.LocalFileName),
					this.ContentChanged ? "changed" : "UNCHANGED");
			}
		}

		private Pelretro.IOHelper ioHelper = new Pelretro.IOHelper();

		/// <summary>
		/// Monitor locks are reentrant, so SetString can hold this lock and still call
		/// ContentEquals and GetString, which take it again on the same thread.
		/// </summary>
		private object ContentLock=new object();

		/// <summary>
		/// Cleared at the start of each SaveModified, so it only reflects the most recent save.
		/// </summary>
		private List<LastErrorsEnum> LastErrors=new List<LastErrorsEnum>();

		/// <summary>
		/// Starts empty: empty names give an empty FileName and FileExtension, and nothing counts
		/// as loaded or copied.
		/// </summary>
		public ConfigFile()
		{
			try
			{
				this.LocalFileName=	"";
				this.RemoteFileName=	"";
				this.fileContent=	new MemoryStream();
				this.ContentChanged=false;
				this.loadError=false;
				this.loaded=false;
				this.copied=false;
				this.FileOnDiskChanged = false;
				this.ChangedByUser = false;
				this.IsNew = false;
			}
			catch (Exception e)
			{
				this.Dispose();
				EM_Exception.Rethrow (e);
			}
		}


		/// <summary>
		/// create a new ConfigFile from a local and a remote file
		/// </summary>
		/// <param name="LocalFilename"		>The name of the file on the local harddrive</param>
		/// <param name="RemoteFilename"	>The network path to the file</param>
		/// <param name="LoadOnDemand"		>No automatic file load</param>
		/// <param name="CopyOnDemand"		>No file copy from Remote to Local</param>
		public ConfigFile (string LocalFilename, string RemoteFilename, bool LoadOnDemand, bool CopyOnDemand) : this(null, LocalFilename, RemoteFilename, LoadOnDemand, CopyOnDemand)
		{
		}


		public ConfigFile(MsgConnect MsgConnect, string LocalFilename, string RemoteFilename) : this(MsgConnect, LocalFilename, RemoteFilename, false, false)
		{
		}

		public ConfigFile(MsgConnect MsgConnect, string LocalFilename, string RemoteFilename, bool LoadOnDemand, bool CopyOnDemand) : this()
		{
			try
			{
				// Only an exactly empty remote name selects the disk route; a null remote name
				// combined with a connection still goes through RetrieveFile.
				if (MsgConnect == null || RemoteFilename == string.Empty)	// local
					LoadFromFile (LocalFilename, RemoteFilename, LoadOnDemand, CopyOnDemand);
				else
					RetrieveFile (MsgConnect, LocalFilename, RemoteFilename, LoadOnDemand, CopyOnDemand);
			}
			catch (Exception e)
			{
				// Disposing here releases the stream of the half-built instance before the
				// exception is passed on.
				this.Dispose();
				EM_Exception.Rethrow (e);
			}
		}

		/// <summary>
		/// create a new ConfigFile from a MemoryStream
		/// </summary>
		/// <param name="MemStream">Memory Stream with content</param>
		/// <param name="LocalFilename">The name of the file on the local harddrive</param>
		/// <param name="RemoteFilename">The network path to the file</param>
		public ConfigFile(MemoryStream MemStream, string LocalFilename, string RemoteFilename)
		{
			try
			{
				this.LocalFileName= LocalFilename;
				this.RemoteFileName= RemoteFilename;
				// Content supplied in memory counts as new and unsaved: ContentChanged makes
				// SaveModified write it, and loaded and copied keep the FileContent getter from
				// reading the disk over it.
				this.IsNew = true;
				this.fileContent = MemStream;
				this.ContentChanged = true;
				this.loadError = false;
				this.loaded = true;
				this.copied = true;
				this.FileOnDiskChanged = false;
				this.ChangedByUser = false;
			}
			catch (Exception e)
			{
				this.Dispose();
				EM_Exception.Rethrow (e);
			}
		}

		public String ConfigType
		{
			get
			{
				// Computed once and cached, so later SetString calls do not change the value. Only
				// files with the exact lower-case extension .ini, other than Local.Belege.ini, are
				// parsed for ConfigType in the Application section; every other file gets an empty
				// string.
				if (this.configType == null)
				{
					configType = string.Empty;

					if ((FileExtension.Equals(".ini") && (FileName != "Local.Belege.ini")))
					{
						var ini = new IniConfig();
						ini.LoadConfigFromString(GetString(), true, true, true);
						configType = ini.GetStringParamValue("Application", "ConfigType");
					}
				}
				return this.configType;
			}
		}

		public bool ChangedByUser { get; set; }

		public string FileExtension { get; private set; }
		public string FileName { get; private set; }

		public String LocalFileName
		{
			get { return this.localFileName; }
			private set
			{
				this.localFileName = value;
				// Keeps FileName and FileExtension in step with the path, so C:\cfg\app.ini gives
				// app.ini and .ini. A null or empty path sets both to that same value.
				if (!String.IsNullOrEmpty(this.localFileName))
				{
					this.FileExtension = Path.GetExtension(this.localFileName);
					this.FileName = Path.GetFileName(this.localFileName);
				}
				else
					this.FileName = this.FileExtension = this.localFileName;
			}
		}

		public String RemoteFileName
		{
			get { return this.remoteFileName; }
			private set { this.remoteFileName = value; }
		}

		public void SetRemoteFileName(string Name)
		{
			// Only the name changes and nothing is copied or reloaded, but later calls to
			// RemoteAndLocalEqual and ReLoad use the new path.
			this.remoteFileName = Name;
		}

		public MemoryStream FileContent
		{
			get
			{
				// Lazy load: both on-demand flags are passed as false, so a deferred copy from the
				// remote path also happens now.
				if (!this.loaded && !this.loadError)
					this.LoadFromFile (this.localFileName, this.remoteFileName, false, false);
				this.fileContent.Position = 0;
				return this.fileContent;
			}
			private set { this.fileContent = value; }
		}

		public bool ContentChanged
		{
			get { return this.contentChanged; }
			set { this.contentChanged = value; }
		}

		public bool FileOnDiskChanged { get; set; }
		public bool Copied { get { return this.copied; } }
		public bool Loaded { get { return this.loaded; } }
		public bool LoadError { get { return this.loadError; } }

		public bool IsNew { get; private set; }

		public string GetString()
		{
			return GetString(null);
		}

		public string GetString(System.Text.Encoding enc)
		{
			string buf="";

			lock (this.ContentLock)
			{
				// Any read failure yields an empty string rather than an exception.
				try
				{
					StreamReader sr = null;
					// Without an encoding the system ANSI code page is used, though StreamReader
					// still switches to UTF-8 or UTF-16 when the bytes start with a byte order
					// mark.
					if (enc == null)
						sr = new StreamReader(this.FileContent, Encoding.Default);
					else
						sr = new StreamReader (this.FileContent, enc);
					buf=sr.ReadToEnd();
				} 
				catch 
				{
				}
			}
			return buf;
		}

		private bool iniContentLinesEqual (List<string> list1, List<string> list2)
		{
			removeCommentsAndEmptyLinesFromList(list1);
			removeCommentsAndEmptyLinesFromList (list2);

			// Both lists are changed in place first. The remaining lines must still match in order
			// and spacing, so a=1 and a = 1 differ.
			return list1.SequenceEqual(list2);
		}

		private void removeCommentsAndEmptyLinesFromList (List<string> list)
		{
			list.RemoveAll (String.IsNullOrWhiteSpace);
			list.RemoveAll (String.IsNullOrEmpty);
			// Drops empty and whitespace-only lines and lines whose first non-blank character is
			// '#'; lines starting with ';' are kept.
			list.RemoveAll (x => x.Trim().StartsWith ("#"));
		}

		private bool ContentEqualsIniContent (string Content)
		{
			// Splitting on CR and LF separately turns each CRLF into an extra empty entry, so
			// "a\r\nb" gives a, empty, b. The blank-line removal discards these entries, so CRLF
			// and LF text compare equal.
			List<String> originalLines = new List<String> (GetString().Split (Environment.NewLine.ToCharArray()));
			List<String> newLines = new List<String> (Content.Split (Environment.NewLine.ToCharArray()));

			return (iniContentLinesEqual (originalLines, newLines));
		}

		public bool ContentEquals (string Content)
		{
			bool result = false;

			// The .ini test here ignores case and uses the local name. All other files must match
			// character for character.
			if (this.localFileName.EndsWith (".ini", StringComparison.CurrentCultureIgnoreCase))
				return ContentEqualsIniContent (Content);
			
			lock (this.ContentLock)
			{
				string Content1 = GetString();

				result = string.Equals (Content, Content1);
			}

			return result;
		}

		public bool RemoteAndLocalEqual ()
		{
			return this.RemoteAndLocalEqual (null, null);
		}

		public bool RemoteAndLocalEqual (MsgConnect msgConnect, String tempFolder)
		{
			String LocalFile = this.localFileName;
			String RemoteFile = this.remoteFileName;
			bool remoteFileExists = false;
			bool result = true;

			// Without a connection, content is compared only when both files exist. A missing
			// remote with a present local counts as different, and a missing local leaves the
			// result true.
			if (msgConnect == null)
			{
				if (File.Exists (LocalFile) && File.Exists (RemoteFile))
					remoteFileExists = true;
				else if (File.Exists (LocalFile) && !File.Exists (RemoteFile))
					result = false;
			}
			else
			{
				// With a connection no remote file is read, and the result rests only on
				// FileOnDiskChanged, which SaveModified sets after writing.
				if (this.FileOnDiskChanged) //Only false if the file was not changed since the file was read from remote or written to remote
					result = false;
			}

			if (remoteFileExists)
			{
				// Both files are read with the StreamReader default of UTF-8, not with the ANSI
				// encoding that GetString uses.
				using (StreamReader src1 = new StreamReader(LocalFile))
				{
					using (StreamReader src2 = new StreamReader(RemoteFile))
					{
						if (this.RemoteFileName.EndsWith (".ini", StringComparison.CurrentCultureIgnoreCase))
						{
							List<String> list1 = new List<string>();
							List<String> list2 = new List<string>();
							String line = "";

							while ((line = src1.ReadLine()) != null)
								list1.Add (line);

							while ((line = src2.ReadLine()) != null)
								list2.Add (line);

							result = iniContentLinesEqual (list1, list2);
						}
						else
						{
							String localFileContent = src1.ReadToEnd();
							String remoteFileContent = src2.ReadToEnd();
							result = localFileContent.Equals (remoteFileContent);
						}
					}
				}
			}
			return result;
		}

		public void SetString (String Content)
		{
			lock (this.ContentLock)
			{
				// Equal content leaves the stream and ContentChanged untouched, so for .ini files
				// an edit that only changes comments or blank lines is not stored.
				if (!this.ContentEquals (Content))
				{
					// Truncating first keeps bytes from longer old content from remaining after
					// shorter new content.
					this.FileContent.SetLength (0);
					StreamWriter sw = new StreamWriter (this.FileContent, Encoding.Default);
					sw.Write (Content);
					sw.Flush();
					this.ContentChanged = true;
				}
			}
		}

		public void SetString (String Content, System.Text.Encoding enc)
		{
			lock (this.ContentLock)
			{
				if (!this.ContentEquals (Content))
				{
					this.FileContent.SetLength (0);
					// Unlike the other overload, an encoding with a non-empty preamble, such as
					// new UTF8Encoding(true), puts its byte order mark at the start of the stream.
					StreamWriter sw = new StreamWriter (this.FileContent, enc);
					sw.Write (Content);
					sw.Flush();
					this.ContentChanged = true;
				}
			}
		}

		public void ReLoad()
		{
			// Clearing loaded and the stream lets LoadFromFile read the local file again. The disk
			// route is always used, even for an instance built with a connection, and copied stays
			// set, so an existing local copy is not replaced.
			this.loaded = false;
			this.fileContent.SetLength (0);
			this.LoadFromFile (this.localFileName, this.remoteFileName, false, false);
		}

		private void LoadFromFile (String LocalFilename, String RemoteFilename, bool LoadOnDemand, bool CopyOnDemand)
		{
			lock (this.ContentLock)
			{
				this.LocalFileName = LocalFilename;
				this.RemoteFileName = RemoteFilename;

				// With CopyOnDemand nothing happens, not even a load; the FileContent getter later
				// calls this method again with both flags false.
				if (!CopyOnDemand)
				{
					if (File.Exists (RemoteFilename))
					{
						try
						{
							string localDir = Path.GetDirectoryName(LocalFilename);
							if (!(Directory.Exists (localDir)))
							{
								Directory.CreateDirectory (localDir);
								if (!(Directory.Exists(localDir)))
								{
									this.loadError = true;
									this.copied = false;
									return;
								}
							}

							if (!File.Exists (LocalFilename) && !this.Copied)
							{
								File.Copy (RemoteFilename, LocalFilename);
							}

							this.copied = true;
						}
						catch
						{
							this.loadError = true;
						}
					}


					// A missing local file sets loadError, even when the remote file existed and
					// the copy failed silently.
					if (File.Exists (LocalFilename))
					{
						// The Loaded check keeps a second call from appending the file to the
						// stream a second time.
						if (!LoadOnDemand && !this.Loaded)
						{
							try
							{
								using (FileStream fs = new FileStream (this.localFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
								{
									fs.CopyTo (fileContent);
									this.loaded = true;
								}

							}
							catch
							{
								this.loadError = true;
							}
						}
					}
					else
						this.loadError = true;
				}
			}
		}

		/// <summary>
		/// Reports whether the folder exists afterwards; creation errors are swallowed and show up
		/// only as false.
		/// </summary>
		private bool createDirectory (string dir)
		{
			try
			{
				if (!(Directory.Exists (dir)))
				{
					Directory.CreateDirectory (dir);
				}
			}
			catch {}
			return (Directory.Exists (dir));
		}

		private void RetrieveFile (MsgConnect MsgConnect, String LocalFilename, String RemoteFilename, bool LoadOnDemand, bool CopyOnDemand)
		{
			lock (this.ContentLock)
			{
				this.LocalFileName = LocalFilename;
				this.RemoteFileName = RemoteFilename;

				if (!CopyOnDemand)
				{
					// Transfer the file from Remote to the Local file
					string localDir = Path.GetDirectoryName(LocalFilename);
					if (! createDirectory (localDir))
					{
						this.loadError = true;
						this.copied = false;
						return;
					}

					// The connection is asked for the file only when there is no local copy yet,
					// so local edits are kept.
					if (!File.Exists (LocalFilename))
					{
						List<String> errors = new List<string>();
						List<String> localFiles = MsgConnect.GetFiles (RemoteFilename, Path.GetDirectoryName(LocalFilename), ref errors);

						// A null list or any entry in errors counts as a failed transfer.
						if (localFiles == null || errors.Count != 0)
						{
							this.loadError = true;
							this.copied = false;
							return;
						}
						
						// A single received file whose full path differs from the wanted local
						// name, ignoring case, is renamed to that name. If the move fails, the
						// received file is deleted so no stray copy remains. With zero or several
						// files nothing is moved, and the existence check below decides the
						// outcome.
						if (localFiles.Count == 1	
							&&  String.Compare (Path.GetFullPath(localFiles[0]), Path.GetFullPath(this.localFileName), true) != 0)
						{
							try
							{
								File.Move(localFiles[0], this.localFileName);
							}
							catch
							{
								this.loadError = true;
								this.copied = false;
								try
								{
									File.Delete (localFiles[0]);
								}
								catch {}
								return;
							}
						}
					}

					if (File.Exists (LocalFilename))
					{
						if (!LoadOnDemand && !this.Loaded)
						{
							try
							{
								using (FileStream fs = new FileStream (this.localFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
								{
									// The length is cast to int, which limits this route to files
									// below 2 GB.
									byte[] buf = new byte[fs.Length];
									fs.Read (buf, 0, (int) fs.Length);
									fileContent.Write (buf, 0, (int) fs.Length);
									this.loaded = true;
								}
							}
							catch
							{
								this.loadError = true;
							}
						}
					}
					else
						this.loadError = true;
				}
			}
		}
 	
		public List<LastErrorsEnum> GetLastErrors ()
		{
			// Returns a copy, so callers cannot change the list that SaveModified fills.
			return (LastErrors.ToList());
		}



		public bool SaveModified()
		{
			LastErrors.Clear();
			bool result = true;
			lock (this.ContentLock)
			{
				// Returns false without writing when nothing has changed or the local name is
				// empty.
				if (this.ContentChanged && this.localFileName != "")
				{
					try
					{
						if (!(Directory.Exists (Path.GetDirectoryName (this.localFileName))))
							Directory.CreateDirectory (Path.GetDirectoryName (this.localFileName));

						if (File.Exists (this.localFileName))
						{  // Make sure the file is not read-only
							FileInfo fi = new FileInfo (this.localFileName);
							// A read-only file has its flag cleared so that it can be overwritten;
							// if that fails, the save stops at once.
							if (fi.IsReadOnly)
							{
								try {fi.IsReadOnly = false;}
								catch (Exception) 
								{
									this.LastErrors.Add (LastErrorsEnum.SaveErrorWriteProtected);
									return false;
								}
							}
						}

						FileStream fsTarget = null;
						// FileMode.Create truncates an existing file, so the file ends up holding
						// exactly the stream's bytes.
						using (fsTarget = new FileStream(this.localFileName, FileMode.Create, FileAccess.Write))
						{
							fileContent.Position = 0;
							byte[] buffer = new byte[this.fileContent.Length];
							fileContent.Read (buffer, 0, buffer.Length);
							fsTarget.Write (buffer, 0, buffer.Length);
							// With a connection, this makes RemoteAndLocalEqual report the copies
							// as different.
							FileOnDiskChanged = true;
						}


						// Cleared only after a complete write, so any exception leaves
						// ContentChanged true and a later save tries again.
						this.ContentChanged=false;
					}
					catch 
					{
						// Every failure, such as a missing folder or an access error, is reported
						// with the same SaveErrorWriteProtected value.
						this.LastErrors.Add (LastErrorsEnum.SaveErrorWriteProtected);
						result = false;
					}
				}
				else
					result = false;
			}
			return result;
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated calls, for example from a failing constructor and later from
			// the caller, do nothing.
			if (!disposed)
			{
				if (disposing)
				{	
					// The empty using block disposes fileContent and skips it when it is null.
					using (fileContent) {}
				}
	
				this.FileContent = null;
				disposed = true;
			}
		}
	}
}
