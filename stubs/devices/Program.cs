// Entry point of StandIns.exe (the device stand-ins, not the product):
//   mono StandIns.exe htmsu [address [port]]   HT-MSU on the network (default 127.0.0.2 6001)
//   mono StandIns.exe remote [port-name]        iC2 Remote on a pty linked as port-name (default COM1)
//   mono StandIns.exe capture [port-name]       IR capture station on a pty linked as port-name
//                                               (default COM20; never COM1..COM16, the ports the
//                                               programs' dongle probe scans)
//   mono StandIns.exe sample-release [folder]   writes Bins\release.txt and its images (default .)
// The devices run until the process is ended.
using System;
using System.Threading;

namespace StandIns
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string what = args.Length > 0 ? args[0] : "";
            Action<string> log = s => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s);

            switch (what)
            {
                case "htmsu":
                    {
                        HtMsuStandIn msu = new HtMsuStandIn(args.Length > 1 ? args[1] : "127.0.0.2",
                                                            args.Length > 2 ? int.Parse(args[2]) : HtMsuStandIn.CINET_PORT);
                        msu.Log += log;
                        msu.Start();
                        log("HT-MSU stand-in on " + msu.Address + ", TFTP from port " + msu.TftpPort);
                        Thread.Sleep(Timeout.Infinite);
                        return 0;
                    }
                case "remote":
                    {
                        Ic2RemoteStandIn remote = new Ic2RemoteStandIn(args.Length > 1 ? args[1] : "COM1");
                        remote.Log += log;
                        remote.Start();
                        log("iC2 Remote stand-in on " + remote.SlavePath + " (linked as " + (args.Length > 1 ? args[1] : "COM1") + ")");
                        Thread.Sleep(Timeout.Infinite);
                        return 0;
                    }
                case "capture":
                    {
                        string port = args.Length > 1 ? args[1] : "COM20";
                        int n;
                        if (port.StartsWith("COM") && int.TryParse(port.Substring(3), out n) && n >= 1 && n <= 16)
                        {
                            Console.Error.WriteLine(port + " is a port the dongle probe scans: the capture station stand-in serves only runs behind the probe; use COM17 or above");
                            return 2;
                        }
                        CaptureStationStandIn station = new CaptureStationStandIn(port);
                        station.Log += log;
                        station.Start();
                        log("IR capture station stand-in on " + station.SlavePath + " (linked as " + port + ")");
                        Thread.Sleep(Timeout.Infinite);
                        return 0;
                    }
                case "sample-release":
                    SampleRelease.Write(args.Length > 1 ? args[1] : ".");
                    return 0;
                default:
                    Console.Error.WriteLine("usage: StandIns.exe htmsu [address [port]] | remote [port-name] | capture [port-name] | sample-release [folder]");
                    return 2;
            }
        }
    }
}
