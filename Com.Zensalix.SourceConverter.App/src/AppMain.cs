/*
 * Starts the program, or with "-i" or "-u" as the first argument only runs the native-image step
 * and exits. A normal start shows a splash, loads the DLLs from the plugin folder and the
 * executable folder by their bytes, and initialises the singleton S2 container. It then includes
 * each plugin .dicon container into that root and gives the root to InterpreterFactory. Finally it
 * resolves MainFrame from the container and runs the message loop. The root container is destroyed
 * on the way out.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Com.Zensalix.Windows.Util;
using Seasar.Framework.Container;
using Seasar.Framework.Container.Factory;

namespace Com.Zensalix.SourceConverter.App
{
	sealed class AppMain
	{
		/// <summary>
		/// Root container. It stays null until SingletonS2ContainerFactory.Init succeeds in Main;
		/// plugin containers are included into it.
		/// </summary>
		private static IS2Container container;

		public static IS2Container Container
		{
			get { return AppMain.container; }
		}

		private static MainFrame CreateFrame()
		{
			// The frame is resolved from the container rather than built with new, so it arrives
			// with whatever the container sets on it.
			return (MainFrame)SingletonS2ContainerFactory.Container.GetComponent(typeof(MainFrame));
		}

		/// <summary>
		/// plugin ディレクトリ内のすべてのファイルを読み込む。
		/// </summary>
		private static void CreatePluginContainer()
		{
			//plugin フォルダを取得
			DirectoryInfo dir = new DirectoryInfo(PluginPath);
			//plugin フォルダ以下のすべてのファイルを検索
			foreach (FileInfo file in dir.GetFiles("*.dicon"))
			{
				//diconファイルからS2コンテナを取得
				IS2Container c2 = S2ContainerFactory.Create(file.FullName);
				//ルートのコンテナに追加
				container.Include(c2);
			}
		}

		/// <summary>
		/// アセンブリをLoadFromではなくLoadする。
		/// </summary>
		private static void SetApplicationDomain()
		{
			// Each file is read fully and its stream is closed before AppDomain.Load(byte[]) is
			// called, so no file handle stays open. The plugin folder is loaded first, then the
			// executable folder.
			AppDomain app = AppDomain.CurrentDomain;
			DirectoryInfo dir = new DirectoryInfo(PluginPath);
			foreach (FileInfo file in dir.GetFiles("*.dll"))
			{
				byte[] b;
				using (FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
				{
					b = new byte[fs.Length];
					fs.Read(b, 0, b.Length);
				}
				app.Load(b);
			}
			dir = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
			foreach (FileInfo file in dir.GetFiles("*.dll"))
			{
				byte[] b;
				using (FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
				{
					b = new byte[fs.Length];
					fs.Read(b, 0, b.Length);
				}
				app.Load(b);
			}
		}

		/// <summary>
		/// Recomputed on every read; for an executable at C:\app\SC.exe this gives C:\app\plugin.
		/// </summary>
		private static string PluginPath
		{
			get
			{
				return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar + "plugin";
			}
		}

		/// <summary>
		/// isInstall is true for "-i" and false for "-u"; every DLL under the lib subfolder is
		/// passed on, then the core DLL beside the executable.
		/// </summary>
		private static void Ngen(bool isInstall)
		{
			string binDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			DirectoryInfo dir = new DirectoryInfo(binDir + Path.DirectorySeparatorChar + "lib");
			foreach (FileInfo info in dir.GetFiles("*.dll"))
			{
				EnvironmentUtil.Ngen(info.FullName, isInstall);
			}
			EnvironmentUtil.Ngen(binDir + Path.DirectorySeparatorChar + "SourceConverterCore.dll", isInstall);
		}

		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length > 0)
			{
				try
				{
					// An unknown first argument matches no case and falls through to the normal
					// start.
					switch (args[0])
					{
						case "-i":
							Ngen(true);
							return 0;
						case "-u":
							Ngen(false);
							return 0;
					}
				}
				catch (Exception e)
				{
					// A failure in Ngen prints only its message and ends the process with exit
					// code 1.
					Console.WriteLine(e.Message);
					return 1;
				}
			}

			SplashWindow splash = SplashWindow.ShowSplash();
			// This call sits outside the try, so a failure here skips the finally; container is
			// still null at that point, so nothing is lost.
			SetApplicationDomain();
			try
			{
				splash.StatusText = "コンテナの初期化中";
				SingletonS2ContainerFactory.Init();
				container = SingletonS2ContainerFactory.Container;
				splash.StatusText = "プラグインの初期化中";
				// Needs container to be set already, because each plugin container is included
				// into it.
				CreatePluginContainer();
				// InterpreterFactory reads this static on every lookup, so it is set before the
				// frame, and anything it creates, can ask for interpreters.
				InterpreterFactory.Container = container;
				splash.StatusText = "フレームの初期化中";
				using (MainFrame frame = CreateFrame())
				{
					Application.EnableVisualStyles();
					Application.Run(frame);
				}
				return 0;
			}
			finally
			{
				// Runs even when start-up fails; if Init threw, container is still null and the
				// start-up exception goes on as it is.
				if (container != null) container.Destroy();
			}
		}
	}
}
