// The libraries' example: "Pelretro.Example <job> [arguments]" runs one job of the library parts
// (001, 002, 003, 007, 008) as a caller of them would, and prints or shows its result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using Pelretro.Config;
using Pelretro.DBConnect;
using Pelretro.Dialogs;
using Pelretro.Messaging;
using Pelretro.ScanTools;
using Pelretro.ScanTools.Controls;
using Pelretro.ScanTools.Dialogs;
using Pelretro.ScanTools.Remoting;
using Pelretro.ScanTools.Remoting.Common;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.Example
{
    static class Program
    {
        const string Jobs = "messagebox | eula | fatal | log <folder> | db <ini> [n] | moduleconfig <folder> | remoting-server <port> | remoting-client <port> | grid <settings folder> | splash | support | memory | translation";

        [STAThread]
        static int Main(string[] args)
        {
            string job = args.Length > 0 ? args[0] : "";
            string arg = args.Length > 1 ? args[1] : "";
            switch (job)
            {
                case "messagebox": // 001
                    Console.WriteLine(Pelretro.Dialogs.MessageBox.ShowDialog(Pelretro.Dialogs.Base.MessageBoxButtons.OK, Pelretro.Dialogs.Base.MessageBoxButtons.OK, "Pelretro example", "A message box", "The core part's message box.", false));
                    break;
                case "eula": // 001
                    Console.WriteLine(new EULA().ShowDialog());
                    break;
                case "fatal": // 001
                    WinFormsUnhandledExceptionHandler.GetInstance(true, "Pelretro.Example", false, true).HandleException(new InvalidOperationException("An example fault"), true, false);
                    break;
                case "log": // 003
                    using (var client = new MessagingClient())
                    {
                        client.InitClient(new ComClientEx("", 0, ModulTypes.PRINTSERVICE, 0, 1, ProtocolLevels.Warning, false, ProtocolLevels.Debug, false, "", 0, "", "", ModulTypes.DummyServer, 4096, null) { LocalLogFolder = arg }, true);
                        client.WriteSingleLogLine(ProtocolLevels.ERROR, "an example line");
                        Console.WriteLine(client.LogFile);
                    }
                    break;
                case "db": // 002
                    var ini = new IniConfig();
                    ini.LoadConfig(arg, false);
                    using (var connect = new DataBaseConnect((text, level) => Console.WriteLine(text), (int)ProtocolLevels.Internals, DLLResources.TimeUnit.Milliseconds))
                        Console.WriteLine(connect.CreateConnection(ini, args.Length > 2 ? int.Parse(args[2]) : 1, false)?.Open());
                    break;
                case "moduleconfig": // 007 configuration side
                    foreach (ConfigFile file in new ConfigFileTree(arg, string.Empty, false, new List<string> { "*.ini", "*.xml" }, true, false).ConfigFiles)
                        Console.WriteLine(file.LocalFileName);
                    break;
                case "remoting-server": // 007: runs until Enter; prints what subscribers publish
                    var server = new RemotingServer(int.Parse(arg), (text, level) => Console.WriteLine(text));
                    server.MessageArrived += (sender, e) => Console.WriteLine("{0}: {1}", e.Message.MessageType, e.Message.SessionInfo.Count > 0 ? e.Message.SessionInfo[0].SessionParameter.Caption : "");
                    server.Start(KnownServer.ServiceRemoteControlServer);
                    Console.ReadLine();
                    server.Stop();
                    break;
                case "remoting-client": // 007: subscribes through an EventProxy and publishes StartSession
                    ChannelServices.RegisterChannel(new TcpChannel(new Hashtable { { "name", KnownClients.ServiceRemoteControlClient }, { "port", 0 } }, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
                    var remote = (IServerObject)Activator.GetObject(typeof(IServerObject), $"tcp://127.0.0.1:{arg}/{KnownServer.ServiceRemoteControlServer}");
                    var proxy = new EventProxy();
                    proxy.MessageArrived += (sender, e) => Console.WriteLine("received {0}: {1}", e.Message.MessageType, e.Message.SessionInfo[0].SessionParameter.Caption);
                    remote.MessageArrived += proxy.LocallyHandleMessageArrived;
                    var start = new ControlMessage(ControlMessageTypes.StartSession);
                    start.SessionInfo.Add(new SessionInfo(1, "Scan", SessionStates.Starting) { SessionParameter = new SessionParam("Example session", "scan.ini", new ParamList()) });
                    remote.PublishMessage(start);
                    remote.MessageArrived -= proxy.LocallyHandleMessageArrived;
                    break;
                case "grid": // 007: InputBox with a typed (INT) column QTY
                    var dataSet = new GridViewControl.GridViewDataSet();
                    DataTable table = dataSet.Tables.Add("Items");
                    table.Columns.AddRange(new[] { new DataColumn("Name"), new DataColumn("QTY"), new DataColumn(dataSet.GetColumnNameForProperties("QTY")) });
                    string intCell = dataSet.GetCellPropertiesAsString(GridViewControl.CellType.TEXT, GridViewControl.CellDataType.INT, true, null, "");
                    table.Rows.Add("Pear", "2", intCell);
                    table.Rows.Add("Apple", "3", intCell);
                    var inputBox = new InputBox { ScanToolsCoreLib = new Pelretro.ScanTools.CoreLib(), DefaultsIni = new DefaultsIni(new ConfigFileTree(arg, string.Empty, false, new List<string> { "*.ini" }, false, false), "Defaults.ini"), SettingsFolder = arg, ApplicationName = "PelretroExample", SortField = "Name" };
                    Console.WriteLine(inputBox.Show(null, "Items", "Enter the quantities", dataSet));
                    foreach (DataRow row in table.Rows)
                        Console.WriteLine("{0} = {1}", row["Name"], row["QTY"]);
                    break;
                case "splash": // 007
                    Splash.Product = "Pelretro example";
                    Splash.Version = "1.0";
                    Splash.ShowSplash();
                    Thread.Sleep(5000);
                    Splash.HideSplash();
                    break;
                case "support": // 007
                    Console.WriteLine(new Support().ShowDialog());
                    break;
                case "memory": // 007 (the PrintService's memory manager)
                    ApplicationMemoryManager.Instance.Initialize("PelretroExample", 4, null, (level, text) => { Console.WriteLine(text); return true; }, ProtocolLevels.Debug);
                    var blocks = ApplicationMemoryManager.Instance.GetMemory(Guid.NewGuid(), Pelretro.ScanTools.Resources.UnmanagedMIBitmapColorMode.Color24Bit, 964, 1300, 3);
                    Console.WriteLine("{0} colour blocks handed out, {1} left", blocks.Count, ApplicationMemoryManager.Instance.FreeBlocks(ImageMemoryBlock.BlockTypes.ColorA6));
                    ApplicationMemoryManager.Instance.ReleaseMemory(blocks);
                    Console.WriteLine("released, {0} left", ApplicationMemoryManager.Instance.FreeBlocks(ImageMemoryBlock.BlockTypes.ColorA6));
                    break;
                case "translation": // 008
                    Console.WriteLine(Pelretro.ScanTools.Localization.GetString("captionSupport"));
                    break;
                default:
                    Console.WriteLine("usage: Pelretro.Example " + Jobs);
                    return 1;
            }
            return 0;
        }
    }
}
