/*
 * Starts the Windows Forms application. Main parses the switches, sets up in-memory logging and
 * optional file logging, and lets only one process run; a second launch brings the running one
 * forward instead. RunApplication then starts up in a fixed order: branding check and splash,
 * global exception handlers, thread pool floor, a one-time settings upgrade that can copy settings
 * from older configuration folders, culture, licence, main window or standalone light switch
 * window, USB and GPS connection, and finally the message loop. The exception handlers and the
 * outer catch all show an UnhandledExceptionDialog fed from the shared MemoryLog, and the finally
 * block closes the splash and disposes the controller singleton.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SLedConfigurator.Licence;
using SLedConfigurator.GPS;
using System.Threading;
using System.Reflection;
using evneRo;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Logging;
using System.Configuration;
using System.Linq;
using System.Globalization;
using System.Runtime.ExceptionServices;
using Microsoft.Win32;
using SLedConfigurator.WirelessPasswordMigration;
using SLedConfigurator.UnhandledExceptionReport;
using BridaLio;

namespace SLedConfigurator
{
	internal static class Program
	{
		/// <summary>
		/// The value -1 passed to AttachConsole means the console of the parent process, so Console
		/// output reaches the terminal the program was started from, even though this is a Windows
		/// Forms program.
		/// </summary>
		private const int ATTACH_PARENT_PROCESS = -1;
		private const int MEMORYLOG_MAX_ITEMS = 1000;

		/// <summary>
		/// Created first in Main and registered with Log before anything else, so messages from the
		/// very start, Debug level included, are kept in memory up to MEMORYLOG_MAX_ITEMS; both
		/// exception handlers hand it to UnhandledExceptionDialog.
		/// </summary>
		public static MemoryLogWriter MemoryLog;

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			MemoryLog = new MemoryLogWriter(MEMORYLOG_MAX_ITEMS, LogLevel.Debug);
			Log.AddLogWriter(MemoryLog);

			// Help wins over every other switch: with /h nothing is logged and no instance check
			// is made.
			var cmdArgs = ParseCommandLineArgs(args);
			if (cmdArgs.ShowHelp)
			{
				AttachConsole(ATTACH_PARENT_PROCESS);
				ShowConsoleHelp();
				return;
			}

			// If the log file cannot be created, the program stops here, before the single
			// instance check, and prints the reason on the parent console.
			if (cmdArgs.Log)
			{
				AttachConsole(ATTACH_PARENT_PROCESS);
				try
				{
					Console.WriteLine(String.Format("Logging to file: \"{0}\"", cmdArgs.LogFileName));
					// /v only has an effect together with /l; without /v the file receives
					// Information and above.
					LogLevel logLevel = cmdArgs.LogVerbose ? LogLevel.Debug : LogLevel.Information;
					Log.AddLogWriter(new FileLogWriter(cmdArgs.LogFileName, logLevel));
				}
				catch (Exception ex)
				{
					Console.WriteLine("Error while creating log file: " + ex.Message);
					return;
				}
			}

			Log.Information("Starting iLightConfigurator application...");
			Log.Information("Version {0}", Application.ProductVersion);
			Log.Information("Command line arguments: '{0}'", String.Join(" ", args));

			// The GUID comes from an assembly attribute, so every copy of the same build uses the
			// same instance key.
			string guid = GetAppGuid();
			// The using block keeps the instance for the whole of RunApplication, message loop
			// included, and disposes it only after the application has closed.
			using (SingleProgramInstance instance = new SingleProgramInstance(guid))
			{
				if (instance.IsSingleInstance)
				{
					// First instance, run application
					Log.Information("First application instance... continue");
					RunApplication(cmdArgs);
				}
				else
				{
					// An other instance is already running, restore its window
					Log.Information("An other application instance is already running... exiting");
					instance.RaiseOtherProcess();
				}
			}

			Log.Information("Application closed");
		}

		private static void ShowConsoleHelp()
		{
			AttachConsole(ATTACH_PARENT_PROCESS);
			Console.WriteLine();
			Console.WriteLine("{0} Version {1}", Brandings.Branding.ApplicationName, Application.ProductVersion.ToString());
			Console.WriteLine("");
			Console.WriteLine("Usage:");
			// Prints the bare file name of the running assembly, so the usage line matches the
			// executable's actual name.
			Console.WriteLine("{0} [/h] [/l [file]] [/v] [/s]", Path.GetFileName(Assembly.GetExecutingAssembly().Location));
			Console.WriteLine("Parameters:");
			Console.WriteLine(" /h          :  Shows this help");
			Console.WriteLine(" /l [file]   :  Writes a log file into the specified file. If the optional");
			Console.WriteLine("                [file] parameter is not specified, a default log file will");
			Console.WriteLine("                be created: \"%APPDATA%\\fenvozo_ag\\iLightConfigurator.log\"");
			Console.WriteLine("                If a filename without a directory is specified, the log file");
			Console.WriteLine("                will be created in the \"%APPDATA%\\fenvozo_ag\\\" directory.");
			Console.WriteLine(" /v          :  Increases message verbosity (more detailed) of the logged");
			Console.WriteLine("                messages. This parameter must be combined with the /l parameter.");
			Console.WriteLine(" /s          :  Starts the manual overwrite switch dialog only in multi channel mode.");
		}

		/// <summary>
		/// Gibt die eindeutige GUID der Anwendung aus (auf jedem System Gleich)
		/// </summary>
		/// <returns>eindeutige GUID der Anwendung</returns>
		private static String GetAppGuid()
		{
			// Reads the first GuidAttribute of the executing assembly; its value is fixed at build
			// time and is the same on every system.
			object[] attributes =
				Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
			return ((GuidAttribute)attributes.GetValue(0)).Value.ToString();
		}

		/// <summary>
		/// Switches are matched case-insensitively and may begin with / or -; unknown ones are
		/// ignored. Any argument after a switch that does not itself begin with / or - is taken as
		/// that switch's value and skipped, whichever switch it follows. Example: "/L app.log -V"
		/// gives /l with value app.log, i moves to 1, and then -v becomes /v.
		/// </summary>
		private static CmdArgs ParseCommandLineArgs(string[] args)
		{
			var cmdArgs = new CmdArgs();

			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					string arg = args[i].ToLowerInvariant();
					string nextArg = (args.Length > (i + 1)) ? args[i + 1] : null;
					if (nextArg != null)
					{
						if (nextArg.StartsWith("/") || nextArg.StartsWith("-"))
						{
							nextArg = null;
						}
						else
						{
							++i;
						}
					}

					if (arg.StartsWith("-"))
					{
						// Only the leading '-' is replaced, so "-help" and "/help" reach the same
						// case.
						arg = "/" + arg.Substring(1, arg.Length - 1);
					}

					switch (arg)
					{
						case "/l":
						case "/log":
							cmdArgs.Log = true;
							if (nextArg != null)
							{
								// A rooted path is used unchanged. A bare file name such as
								// trace.log goes into the folder from GetApplicationDataPath. A
								// relative path with a directory, such as logs\trace.log, keeps
								// only its file name and is placed in the current working
								// directory, giving <cwd>\trace.log.
								if (Path.IsPathRooted(nextArg))
								{
									cmdArgs.LogFileName = nextArg;
								}
								else
								{
									var fileName = Path.GetFileName(nextArg);
									if (fileName == nextArg)
									{
										cmdArgs.LogFileName = GetApplicationDataPath(fileName);
									}
									else
									{
										cmdArgs.LogFileName = Path.Combine(Directory.GetCurrentDirectory(), fileName);
									}
								}
							}
							else
							{
								// Without a value, /l writes to a fixed file name in the same
								// application data folder.
								cmdArgs.LogFileName = GetApplicationDataPath("iLightConfigurator.log");
							}
							break;
						case "/v":
							cmdArgs.LogVerbose = true;
							break;
						case "/s":
						case "/lightswitch":
						case "/switch":
							cmdArgs.ShowLightSwitchDialog = true;
							break;
						case "/h":
						case "/?":
						case "/help":
							cmdArgs.ShowHelp = true;
							break;
					}
				}
			}

			return cmdArgs;
		}

		/// <summary>
		/// Creates the target folder if needed, then copies only the files lying directly in the
		/// source folder; subfolders are not copied. CopyTo with overwrite false throws if a file
		/// of that name already exists, and that exception ends the attempt in the caller's catch.
		/// </summary>
		private static void CopyDirectory(string sourceDirName, string destDirName)
		{
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);

			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}

			FileInfo[] files = dir.GetFiles();
			foreach (FileInfo file in files)
			{
				string temppath = Path.Combine(destDirName, file.Name);
				file.CopyTo(temppath, false);
			}
		}

		private static string FindLatestUserConfigDir(string path)
		{
			if (!Directory.Exists(path))
				return null;

			Version latestVersion = null;
			string latestVersionDir = null;

			foreach (var dir in Directory.EnumerateDirectories(path, "2.*", SearchOption.TopDirectoryOnly))
			{
				DirectoryInfo dirInfo = new DirectoryInfo(dir);
				if (Version.TryParse(dirInfo.Name, out Version fileVersion))
				{
					if (latestVersion == null || (fileVersion > latestVersion))
					{
						latestVersion = fileVersion;
						latestVersionDir = dir;
					}
				}
			}

			return latestVersionDir;
		}

		/// <summary>
		/// Searches two places, the local and the roaming application data folder, and copies the
		/// newest version folder found in each next to this program's own per-user config folders,
		/// under the old version's name. This puts it where the later Settings.Upgrade call in
		/// RunApplication reads settings of an earlier version. Returns true if at least one copy
		/// was made; any exception is logged and gives false.
		/// </summary>
		private static bool UpgradeOldiLightConfiguratorConfig()
		{
			try
			{
				bool upgraded = false;

				string oldiLightConfigurationDir = FindLatestUserConfigDir(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					"fenvozo_ag", "iLight_Configurator.exe_StrongName_b1cca0sy5tndtt4vfak4x2gne5m3sx5h"));
				if (oldiLightConfigurationDir != null)
				{
					Log.Debug("Found old iLightConfigurator configuration in \"{0}\".", oldiLightConfigurationDir);
					var oldiLightDirInfo = new DirectoryInfo(oldiLightConfigurationDir);
					string oldiLightVersion = oldiLightDirInfo.Name;

					string slConfiguratorConfigurationDir = new DirectoryInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath).Parent.Parent.FullName;
					slConfiguratorConfigurationDir = Path.Combine(slConfiguratorConfigurationDir, oldiLightVersion);

					CopyDirectory(oldiLightConfigurationDir, slConfiguratorConfigurationDir);
					upgraded = true;
				}

				string oldiLightConfigurationRoamingDir = FindLatestUserConfigDir(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					"fenvozo_ag", "iLight_Configurator.exe_StrongName_b1cca0sy5tndtt4vfak4x2gne5m3sx5h"));
				if (oldiLightConfigurationRoamingDir != null)
				{
					Log.Debug("Found old iLightConfigurator configuration in \"{0}\".", oldiLightConfigurationRoamingDir);
					var oldiLightDirInfo = new DirectoryInfo(oldiLightConfigurationRoamingDir);
					string oldiLightVersion = oldiLightDirInfo.Name;

					// Same steps for the roaming store, using the PerUserRoaming config path as
					// the base.
					string slConfiguratorConfigurationDir = new DirectoryInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming).FilePath).Parent.Parent.FullName;
					slConfiguratorConfigurationDir = Path.Combine(slConfiguratorConfigurationDir, oldiLightVersion);

					CopyDirectory(oldiLightConfigurationRoamingDir, slConfiguratorConfigurationDir);
					upgraded = true;
				}

				return upgraded;
			}
			catch (Exception ex)
			{
				Log.Exception("iLightConfigurator configuration upgrade failed!", ex);
			}

			return false;
		}

		/// <summary>
		/// Acts for one branding Id only. It deletes the old shortcut and then removes the start
		/// menu folder only if nothing else is left in it, so other entries there are kept. Errors
		/// are logged and never stop startup.
		/// </summary>
		private static void DeleteOldiLightConfiguratorStartMenuItem()
		{
			try
			{
				if (Brandings.Branding.Id == "fenvozo")
				{
					string startMenueFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "iLight Configurator");
					if (Directory.Exists(startMenueFolder))
					{
						Log.Information("Found old iLight start menu shortcut => Delete");

						string shortcutFilename = Path.Combine(startMenueFolder, "iLight Configurator.lnk");
						if (File.Exists(shortcutFilename))
						{
							File.Delete(shortcutFilename);
							Log.Debug("Successfully deleted old iLight start menu shortcut");
						}

						if (!Directory.EnumerateFileSystemEntries(startMenueFolder).Any())
						{
							Directory.Delete(startMenueFolder);
							Log.Debug("Successfully deleted old iLight start menu folder");
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Exception("Exception while checking and deleting old iLight start menu shortcut.", ex);
			}
		}

		private static void RunApplication(CmdArgs cmdArgs)
		{
			try
			{
				Application.EnableVisualStyles();

				Log.Information("Loading branding resources...");
				// Checked before anything else, because later steps such as message boxes and
				// window titles read names from Brandings.Branding; without branding, startup ends
				// in the outer catch.
				if (!Brandings.Branding.IsAvailable)
				{
					throw new Exception("No branding resources file found! Consider reinstalling or repairing the application");
				}

				Splash.ShowSplashScreen();
				Splash.SetStatus("Initializing...");

				Log.Information("Initializing...");
				Thread.Sleep(100);


				// The handlers are installed after the splash but before settings, licence and
				// windows. With CatchException, exceptions on the UI thread go to
				// Application_ThreadException rather than to the AppDomain handler.
				Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

				Application.SetCompatibleTextRenderingDefault(false);

				Application.DoEvents();

				try
				{
					// Raises the pool's minimum worker count to at least 8 and passes the I/O
					// completion minimum back unchanged. Example: a machine reporting 4 workers is
					// raised to 8, and one reporting 12 is left as it is. Any failure here is only
					// logged.
					ThreadPool.GetMinThreads(out int minWorker, out int minIOC);
					Log.Debug($"ThreadPool MinThreadCount: Startup MinWorker: {minWorker} MinIOC: {minIOC}");

					if (minWorker < 8)
					{
						minWorker = 8;
						if (ThreadPool.SetMinThreads(minWorker, minIOC))
						{
							Log.Debug($"ThreadPool MinThreadCount: Successfully increased the MinWorker count to {minWorker}");
						}
						else
						{
							Log.Debug($"ThreadPool MinThreadCount: Increasing the MinWorker count failed");
						}
					}
					else
					{
						Log.Debug($"ThreadPool MinThreadCount: No increase needed");
					}
				}
				catch (Exception ex)
				{
					Log.Exception("ThreadPool MinThreadCount: Exception while reading and setting the MinThread count for the ThreadPool", ex);
				}

				Splash.SetStatus(GlobalStrings.Splash_LoadConfig);
				Log.Information("Loading configuration...");
				Thread.Sleep(100);

				// Runs only while ConfigUpdatePending is set; the flag is cleared here and saved
				// at the end of this block, so the upgrade happens once.
				if (Properties.Settings.Default.ConfigUpdatePending)
				{
					Log.Information("Upgrading configuration...");
					Properties.Settings.Default.Upgrade();
					Properties.Settings.Default.ConfigUpdatePending = false;

					Version configAppVersion = new Version(0, 0);
					// If the stored string does not parse, TryParse sets configAppVersion to null,
					// and the check below treats that like a different version. The Version(0, 0)
					// start value is therefore always overwritten.
					Version.TryParse(Properties.Settings.Default.ConfigAppVersion, out configAppVersion);
					Version appVersion = new Version(Application.ProductVersion);

					// Only major and minor are compared: stored 2.5.3 against 2.5.7 skips the
					// search, while 2.5.3 against 2.6.0, or an empty stored value, runs it.
					if (configAppVersion == null || (configAppVersion.Major != appVersion.Major) || (configAppVersion.Minor != appVersion.Minor))
					{
						Log.Information("First fenvozo slConfigurator start. Looking for an old iLightConfigurator configuration...");
						if (UpgradeOldiLightConfiguratorConfig())
						{
							// Reload discards the unsaved changes made above, including the
							// cleared ConfigUpdatePending flag, and re-reads from disk. The second
							// Upgrade then takes in the copied folder, so the flag and the design
							// option must be set again afterwards.
							Properties.Settings.Default.Reload();
							Properties.Settings.Default.Upgrade();
							Properties.Settings.Default.ConfigUpdatePending = false;
							Properties.Settings.Default.NewDesignDeviceProperties = true;
							Log.Information("Successfully upgraded from old iLightConfigurator configuration");
							DeleteOldiLightConfiguratorStartMenuItem();
						}
						else
						{
							Log.Information("No old iLightConfigurator configuration found");
							// No older settings were found, so fresh-installation values apply:
							// MaxTTL 100, the new device property design, and the version info
							// message box.
							Properties.Settings.Default.MaxTTL = 100;
							// enable device design properties for new installations
							Properties.Settings.Default.NewDesignDeviceProperties = true;
							Properties.Settings.Default.ShowVersionInfoMsgBox = true;
						}
					}

					// Storing the running version here is what the next pending upgrade compares
					// against.
					Properties.Settings.Default.ConfigAppVersion = Application.ProductVersion;
					Properties.Settings.Default.Save();
				}

				if (Properties.Settings.Default.Language != null && Properties.Settings.Default.Language != "")
				{
					CultureInfo ci;

					// "EN" in any letter case maps to en-GB. Every other value must be a valid
					// culture name, otherwise CultureInfo throws and startup ends in the outer
					// catch.
					if (Properties.Settings.Default.Language.ToUpper() == "EN") { ci = new CultureInfo("en-GB"); }
					else ci = new CultureInfo(Properties.Settings.Default.Language);

					// Both the UI culture used for resources and the formatting culture are set on
					// this thread, which later runs the message loop.
					Thread.CurrentThread.CurrentUICulture = ci;
					Thread.CurrentThread.CurrentCulture = ci;
				}
				else
				{
					// No language chosen yet, so the value written at installation under the
					// 32-bit registry view is used. GetValue returns null when the key or the
					// value is missing, and the system culture then stays in effect.
					var installationLanguage = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\fenvozo ag\slConfigurator", "InstallationLanguage", null);
					if (installationLanguage != null)
					{
						Properties.Settings.Default.Language = (string)installationLanguage;
						CultureInfo ci = new CultureInfo(Properties.Settings.Default.Language.ToUpper() == "EN" ? "en-GB" : Properties.Settings.Default.Language);
						Thread.CurrentThread.CurrentUICulture = ci;
						Thread.CurrentThread.CurrentCulture = ci;
					}
				}

				// Checking for migration of nodelist pane settings
				// Appearently SplitterDistance must be > 0 => unless app start will crash with ArgumentOutOfRangeException for SplitterDistance after applicaiton resets
				if (Properties.Settings.Default.ShowOnlineDevicesGroup == false && Properties.Settings.Default.ShowInRangeGroup == false)
				{
					Properties.Settings.Default.ShowOnlineDevicesGroup = true;
				}

				Log.Information("Creating application controller instance...");
				// The controller singleton is created here and gets the stored connection
				// settings. In light switch mode, scanning and automatic property loading are
				// turned off before any connection is made.
				var sCtl = SLedApplicationController.Instance;
				ApplyConnectionSettings(sCtl);
				if (cmdArgs.ShowLightSwitchDialog)
				{
					Log.Information("LightSwitch: Disabling scanning and auto property loading...");
					sCtl.AutoDetectWirelessChannel = false;
					sCtl.KnownDevicesManager.AutoDeepScan = false;
					sCtl.KnownDevicesManager.AutoScan = false;
					BridaLio.slControlDevice.AutoLoadDeviceProperties = BridaLio.DeviceProperties.None;
				}

				Splash.SetStatus(GlobalStrings.Splash_CheckLicence);
				Log.Information("Checking license...");
				Thread.Sleep(100);

				// ***** Lizenß prüfen *****
				LicenceController licCtrl = LicenceController.Instance;
				// A valid licence passes straight on and an expired beta ends startup. Otherwise
				// the key dialog is shown, and startup ends if it is cancelled or the key entered
				// is still not valid. Every return still runs the finally block below.
				if (!licCtrl.IsLicenceValidForProduct)
				{
					Log.Information("No valid license found");
					if (licCtrl.IsBeta && licCtrl.IsBetaExpired) // Vorversion abgelaufen
					{
						Log.Information("Beta expired");
						// The splash leaves topmost mode before each dialog so the dialog is not
						// covered, and returns to it afterwards.
						Splash.SetTopMost(false);
						MessageBox.Show(String.Format(GlobalStrings.Licence_BetaExpired_Message, Brandings.Branding.ApplicationName), GlobalStrings.Licence_BetaExpired_Title,
										MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					Log.Information("Show prompt to enter license key");
					LicenceKeyInputDialog licenceInput = new LicenceKeyInputDialog();
					Splash.SetTopMost(false);
					if (licenceInput.ShowDialog() != DialogResult.OK)
					{
						return;
					}

					if (!licCtrl.IsLicenceValidForProduct)
					{
						return;
					}

					Splash.SetTopMost(true);
					Log.Information("Valid key entered");
				}

				if (licCtrl.IsBeta)
				{
					Splash.SetTopMost(false);
					PreviewVersionDialog betaDialog = new PreviewVersionDialog();
					betaDialog.ShowDialog();
					Splash.SetTopMost(true);

					// Example: a beta licence with MaxDeviceCount 10 sets the limit to 11.
					sCtl.KnownDevicesManager.BetaMaxDeviceLimit = LicenceController.Instance.MaxDeviceCount + 1;
				}

				Splash.SetStatus(GlobalStrings.Splash_LoadMainWindow);

				Form mainWindow;

				// With /s, the light switch dialog replaces the main window as the top-level form.
				// Its button layout and window state come from settings, and the layout is saved
				// again when the dialog closes.
				if (cmdArgs.ShowLightSwitchDialog)
				{
					Log.Information("Loading manual overwrite switch window...");
					mainWindow = new evraZo.WinForms.LightSwitch.LightSwitchDialog();
					((evraZo.WinForms.LightSwitch.LightSwitchDialog)mainWindow).MultiChannelSupport = true;
					((evraZo.WinForms.LightSwitch.LightSwitchDialog)mainWindow).ButtonConfig = Properties.Settings.Default.LightSwitchButtons;
					// A missing stored window state is replaced by a new config object before
					// restoring, so RestoreWindowState never receives null and the object is kept
					// in settings.
					if (Properties.Settings.Default.LightSwitchWindowState == null)
						Properties.Settings.Default.LightSwitchWindowState = new evraZo.WinForms.WindowState.WindowStateConfig();
					evraZo.WinForms.WindowState.WindowStateConfigExtensions.RestoreWindowState(mainWindow, Properties.Settings.Default.LightSwitchWindowState);
					mainWindow.Text = String.Format(Brandings.Branding.LightSwitchStandaloneApplicationName);
					mainWindow.FormClosed += (s, e) =>
					{
						Properties.Settings.Default.LightSwitchButtons = ((evraZo.WinForms.LightSwitch.LightSwitchDialog)mainWindow).ButtonConfig;
						Properties.Settings.Default.Save();
					};
				}
				else
				{
					Log.Information("Loading main window...");
					mainWindow = new frmMain();
				}

				// The window is shown before connecting so the password update below has an owner
				// window; Application.Run later takes over the already visible form.
				mainWindow.Show();

				// Light switch mode always connects, whatever AutoConnect says.
				if (Properties.Settings.Default.AutoConnect || cmdArgs.ShowLightSwitchDialog)
				{
					Splash.SetStatus(GlobalStrings.Splash_Connect);
					Log.Information("Connecting to USB-Stick...");
					try
					{
						DialogResult dRes;
						// A stick that is found ends the loop at once, after the password (PIN)
						// update; if that update fails, the stick is disconnected again. If no
						// stick is found, Abort/Retry/Ignore is shown with Retry as default. Retry
						// tries again, Ignore continues startup without a connection, and Abort
						// closes the splash and the window and returns.
						do
						{
							if (sCtl.Connect(false))
							{
								Log.Information("Setting USB-Dongle to the current system password (PIN)...");
								Splash.SetTopMost(false);
								if (!SystemPasswordHelper.UpdateUSBStickPassword(mainWindow, SystemPasswordDialogArguments.CancelAndFailureNotice))
								{
									Log.Critical("Could not set USB Dongle password (PIN)!");
									sCtl.Disconnect();
								}
								Splash.SetTopMost(true);
								break;
							}

							Log.Warning("USB-Stick not found");
							Splash.SetTopMost(false);
							dRes = MessageBox.Show(GlobalStrings.MsgBox_Text_USBStickNotFound,
													GlobalStrings.MsgBox_Caption_USBStickNotFound,
													MessageBoxButtons.AbortRetryIgnore,
													MessageBoxIcon.Warning,
													MessageBoxDefaultButton.Button2);
							Splash.SetTopMost(true);

							if (dRes == DialogResult.Abort)
							{
								Splash.CloseForm();
								mainWindow.Close();
								return;
							}
						} while (dRes != DialogResult.Ignore);
					}
					catch (Exception ex)
					{
						// An exception from Connect or from the password update leaves the loop;
						// it is shown to the user and startup continues without a connection.
						Log.Exception("Serial connection failed", ex);
						Splash.SetTopMost(false);
						MessageBox.Show(ex.Message, GlobalStrings.SerialPortConnectionFailed,
										MessageBoxButtons.OK, MessageBoxIcon.Stop);
						Splash.SetTopMost(true);
					}
				}

				// GPS is never connected in light switch mode, and a connection failure only goes
				// to the log.
				if (Properties.Settings.Default.AutoConnectGPS && !cmdArgs.ShowLightSwitchDialog)
				{
					Splash.SetStatus(GlobalStrings.Splash_ConnectGPS);
					Log.Information("Connecting to local GPS receiver...");
					try
					{
						GPSController.Connect();
					}
					catch (Exception ex)
					{
						Log.Exception("GPS connection failed", ex);
					}
				}

				Splash.CloseForm();

				mainWindow.Activate();

				if (cmdArgs.ShowLightSwitchDialog)
				{
					Log.Information("Finished initialization... Running application (light switch window)");
				}
				else
				{
					Log.Information("Finished initialization... Running application (main window)");
				}
				// Blocks until the window closes; from here on, exceptions reach the handlers
				// installed above.
				Application.Run(mainWindow);
			}
			catch (Exception ex)
			{
				// Startup exceptions go to the AppDomain handler marked as not terminating; that
				// handler shows the report dialog and then exits the application.
				CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(ex, false));
			}
			finally
			{
				// Runs after every return above and after the message loop ends: it closes the
				// splash and disposes the controller singleton.
				Splash.CloseForm();
				SLedApplicationController.Instance.Dispose();
			}
		}

		/// <summary>
		/// The saved connection settings, before the program connects: the main window and the
		/// light switch window start with them.
		/// </summary>
		private static void ApplyConnectionSettings(SLedApplicationController controller)
		{
			controller.IOController.MaxTTL = Properties.Settings.Default.MaxTTL;
			// The stored channel is a number cast to WirelessChannels; AutoDetectWirelessChannel
			// set on the next line is turned off again later in light switch mode.
			controller.WirelessChannel = (WirelessChannels)Properties.Settings.Default.WirelessChannel;
			controller.AutoDetectWirelessChannel = Properties.Settings.Default.AutoWirelessChannel;
		}

		/// <summary>
		/// Shows the report dialog and then exits. Errors while logging or handling the splash are
		/// swallowed so the dialog still appears. If ExceptionObject is not an Exception, or the
		/// dialog cannot be created or shown, the catch exits directly.
		/// </summary>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				var ex = (Exception)e.ExceptionObject;

				try
				{
					Log.Exception("Current domain unhandled exception", ex);
					Splash.SetTopMost(false);
				}
				catch (Exception) { }

				var dlg = new UnhandledExceptionDialog(ex, false, MemoryLog);
				dlg.ShowDialog();
			}
			catch (Exception)
			{
				Application.Exit();
			}

			Application.Exit();
		}

		/// <summary>
		/// Handles exceptions on the UI thread. Unlike the AppDomain handler, it keeps the
		/// application running unless the dialog returns Abort; only a failure inside this handler
		/// forces Application.Exit.
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			try
			{
				try
				{

					Log.Exception("Application thread unhandled exception", e.Exception);
					Splash.SetTopMost(false);
					Splash.CloseForm();
				}
				catch (Exception) { }

				var prompt = new UnhandledExceptionDialog(e.Exception, true, MemoryLog);
				if (prompt.ShowDialog() == DialogResult.Abort)
				{
					Application.Exit();
				}
			}
			catch (Exception)
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Builds LocalApplicationData\&lt;CompanyName with spaces as underscores&gt;\&lt;fixed
		/// application folder&gt;\subDir. Example: company "A B" and subDir "x.log" give
		/// ...\A_B\&lt;fixed application folder&gt;\x.log. The folder is not created here.
		/// </summary>
		public static String GetApplicationDataPath(String subDir)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
								   Application.CompanyName.Replace(' ', '_'),
								   "iLightConfigurator 2",
								   subDir);
		}

		[DllImport("kernel32.dll")]
		static extern bool AttachConsole(int dwProcessId);

		/// <summary>
		/// Filled only by ParseCommandLineArgs. LogFileName is set whenever Log is true, LogVerbose
		/// is read only when Log is set, and in Main ShowHelp overrides every other field.
		/// </summary>
		private class CmdArgs
		{
			public bool Log;

			public string LogFileName;

			public bool LogVerbose;

			public bool ShowHelp;

			public bool ShowLightSwitchDialog;
		}
	}
}
