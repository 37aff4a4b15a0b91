/*
 * Drives Form1's own read and write sessions against stubs/radio.py, a Python script started per
 * test that is given a serial port path and a log file and records each request it receives as one
 * log line. Each test starts the script with options for model, version, read key or silence, runs
 * Form1 through Ui.Run, picks the port through the chooseport dialog or by setting
 * WriteData.portname and BaudRate, and clicks the read or write menu item. It then checks the
 * message the program showed, the request log, and the serial port state. The round-trip test
 * compares the bytes of the WriteData records before writing with those after each read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace IntercomProgramSoft.Tests
{
    // 读频、写频：经 Form1 自己的会话代码，对着 stubs/radio.py
    public class RadioTests
    {
        // 启动对讲机替身，返回时其串口路径已可用
        sealed class Radio : IDisposable
        {
            /// <summary>
            /// A six-hex-digit suffix from a fresh GUID gives each instance its own port path, so
            /// one test's script does not collide with another's.
            /// </summary>
            public readonly string Port = "/tmp/ttyRADIO" + Guid.NewGuid().ToString("N").Substring(0, 6);
            /// <summary>
            /// GetTempFileName creates an empty file; the script appends its requests there and
            /// Requests reads them back.
            /// </summary>
            public readonly string Log = Path.GetTempFileName();
            readonly Process process;

            public Radio(string options = "")
            {
                // Standard output is redirected only so the constructor can wait for the script's
                // first line.
                process = Process.Start(new ProcessStartInfo("python3",
                    Ui.RepoFile("stubs/radio.py") + " " + Port + " --log " + Log + " " + options)
                { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the script prints its first line, so the port path exists before
                // any menu item is clicked.
                Assert.StartsWith("ready", process.StandardOutput.ReadLine());
            }

            public string[] Requests()
            {
                // Returns the whole log each time, including requests from earlier clicks in the
                // same test.
                return File.ReadAllLines(Log);
            }

            public void Dispose()
            {
                // Waiting for exit means the process is gone before the using block ends and the
                // next test starts its own script.
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Serializes the single records first and then every element of each array, with only the
        /// first 32 channels, in a fixed order, so equal results mean the listed records hold equal
        /// bytes.
        /// </summary>
        static byte[] Snapshot()
        {
            MemoryStream all = new MemoryStream();
            foreach (object record in new object[] { WriteData.sysInfo, WriteData.sysSet, WriteData.button, WriteData.digEme, WriteData.scanset })
                all.Write(Form1.StructureToByteArray(record), 0, Form1.StructureToByteArray(record).Length);
            foreach (Array records in new Array[] { WriteData.vockeys, WriteData.contacts, WriteData.groupLists, WriteData.texts, WriteData.scanlist2_210, WriteData.zones, WriteData.channels.Take(32).ToArray() })
                foreach (object record in records)
                    all.Write(Form1.StructureToByteArray(record), 0, Form1.StructureToByteArray(record).Length);
            return all.ToArray();
        }

        [Fact]
        public void WriteThenReadReturnsWhatWasWritten()
        {
            Ui.WriteIni();
            using (Radio radio = new Radio())
            {
                Ui.Run(form =>
                {
                    // Registered before the click that shows the dialog, because a modal dialog
                    // blocks that click until it is answered.
                    Ui.On<chooseport>(dialog =>
                    {
                        Ui.Field<ComboBox>(dialog, "comboBox1").Text = radio.Port;
                        Ui.Field<Button>(dialog, "button1").PerformClick();
                    });
                    Ui.Click(form, "toolStripMenuItem2");
                    // Non-default values, so a read that restored defaults would not match.
                    WriteData.contacts[1].CallID = 0x777;
                    WriteData.sysSet.VoxLevel = 5;
                    WriteData.channels[0].ChRxFreq = 401125000;
                    WriteData.zones[0].ZoneNum = 1;
                    WriteData.zones[0].ZoneName = Encoding.Unicode.GetBytes("区域1".PadRight(8, '\0'));
                    // Taken before writing; it is the expected result of both reads below.
                    byte[] written = Snapshot();
                    // Any message box shown during the write or the two reads is caught here, and
                    // the test requires that none appeared.
                    Ui.Dialog message = Ui.OnMessage();
                    Ui.Click(form, "toolStripMenuItem4");
                    // For lines other than address 11, connect and effect, the selector cuts at "
                    // items", so only their order is checked: "write addr=3 items=…" becomes
                    // "write addr=3". Address 12 is expected between 7 and 8, and address 11 comes
                    // in two groups of 16 items.
                    Assert.Equal(new[] { "connect type=1 status=00ff", "write addr=1", "write addr=2", "write addr=3", "write addr=4", "write addr=5",
                        "write addr=6", "write addr=7", "write addr=12", "write addr=8", "write addr=9", "write addr=10",
                        "write addr=11 items=16 len=63 group=0", "write addr=11 items=16 len=63 group=1", "effect" },
                        radio.Requests().Select(r => r.StartsWith("write addr=11") || r.StartsWith("connect") || r == "effect" ? r : r.Substring(0, r.IndexOf(" items"))).ToArray());
                    // The write progress window must be hidden once the write returns.
                    Assert.False(Ui.Field<ProgessbarForm>(form, "notifyFormbywrite").Visible);

                    // 改动程序里的数据，再读两次：读回的与写入的相同
                    for (int read = 0; read < 2; read++)
                    {
                        // Each pass first changes these values so that only a real read can
                        // restore them.
                        WriteData.contacts[1].CallID = 0x1;
                        WriteData.channels[0].ChRxFreq = 0;
                        WriteData.zones[0] = new sZone(1);
                        WriteData.channels[0].ChName = Encoding.Unicode.GetBytes("改名".PadRight(8, '\0'));
                        Ui.Click(form, "toolStripMenuItem3");
                        // The read-back must match the pre-write snapshot byte for byte.
                        Assert.Equal(written, Snapshot());
                        TreeView tree = Ui.Field<TreeView>(form, "treeView1");
                        Assert.Equal("数字信道1", tree.Nodes[0].Nodes[1].Nodes[0].Nodes[0].Text);
                        // The group list node is polled for up to 5 s while messages are pumped,
                        // since it is not checked as updated right after the click.
                        Assert.True(Ui.Until(() => Ui.Texts(tree.Nodes[0].Nodes[3].Nodes[2]).SequenceEqual(new[] { "列表 1" }), 5));
                    }
                    Assert.False(message.Seen);
                });
            }
        }

        [Fact]
        public void ARadioOfAnotherModelIsRefused()
        {
            Ui.WriteIni();
            // The script answers as model D643, which differs from the D644 that WriteIni puts in
            // data.ini.
            using (Radio radio = new Radio("--model D643"))
            {
                Ui.Run(form =>
                {
                    WriteData.portname = radio.Port;
                    WriteData.BaudRate = 115200;
                    Ui.Dialog refused = Ui.OnMessage();
                    Ui.Click(form, "toolStripMenuItem3");
                    Assert.Equal("机型不匹配，请使用D643机型", refused.Text);
                    // Distinct collapses repeated connect requests; only the refused connect
                    // appears, with no read requests after it.
                    Assert.Equal(new[] { "connect type=0 status=ff02" }, radio.Requests().Distinct().ToArray());
                    // The refusal must leave the serial port closed.
                    Assert.False(Ui.Field<System.IO.Ports.SerialPort>(form, "serialPort1").IsOpen);
                });
            }
        }

        [Fact]
        public void ARadioThatAsksForAnotherVersionNamesItOnReadAndWrite()
        {
            Ui.WriteIni();
            // The script asks for version 2.0.5.
            using (Radio radio = new Radio("--version 2.0.5"))
            {
                Ui.Run(form =>
                {
                    WriteData.portname = radio.Port;
                    WriteData.BaudRate = 115200;
                    // Read and then write must each show the same version message.
                    foreach (string item in new[] { "toolStripMenuItem3", "toolStripMenuItem4" })
                    {
                        Ui.Dialog refused = Ui.OnMessage();
                        Ui.Click(form, item);
                        Assert.Equal("版本不匹配，请使用 V2.0.5 写频软件", refused.Text);
                    }
                    // The logged connects show type 0 for read and type 1 for write.
                    Assert.Equal(new[] { "connect type=0 status=ff00", "connect type=1 status=ff00" }, radio.Requests().Distinct().ToArray());
                });
            }
        }

        [Fact]
        public void ARadioWithAReadKeyIsReadOnceTheKeyIsGiven()
        {
            Ui.WriteIni();
            using (Radio radio = new Radio("--key 1234"))
            {
                Ui.Run(form =>
                {
                    WriteData.portname = radio.Port;
                    WriteData.BaudRate = 115200;
                    // Answers the key prompt with the key the script was started with.
                    Ui.On<inputPassWordOfWrite>(dialog =>
                    {
                        Ui.Field<TextBox>(dialog, "textBox1").Text = "1234";
                        Ui.Field<Button>(dialog, "button1").PerformClick();
                    });
                    Ui.Click(form, "toolStripMenuItem3");
                    string[] requests = radio.Requests();
                    // The first connect is answered with ff01, the connect after the key with
                    // 00ff, and the session ends with effect.
                    Assert.Equal("connect type=0 status=ff01", requests[0]);
                    Assert.Contains("connect type=0 status=00ff", requests);
                    Assert.Equal("effect", requests.Last());
                });
            }
        }

        [Fact]
        public void ARadioThatDoesNotAnswerEndsTheSessionAfterTheTimeout()
        {
            Ui.WriteIni();
            // With --silent the script never answers, so the session can only end by timeout.
            using (Radio radio = new Radio("--silent"))
            {
                Ui.Run(form =>
                {
                    WriteData.portname = radio.Port;
                    WriteData.BaudRate = 115200;
                    Ui.Dialog failed = Ui.OnMessage();
                    Stopwatch time = Stopwatch.StartNew();
                    Ui.Click(form, "toolStripMenuItem3");
                    Assert.Equal("连接失败，请重试", failed.Text);
                    // 超时由界面线程处理
                    Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, failed.ThreadId);
                    // Elapsed time between about 4.5 s and 30 s shows that the timeout was waited
                    // out rather than hit at once or not at all.
                    Assert.InRange(time.ElapsedMilliseconds, 4500, 30000);
                    // The port must be closed after the failed session.
                    Assert.False(Ui.Field<System.IO.Ports.SerialPort>(form, "serialPort1").IsOpen);
                });
            }
        }

        [Fact]
        public void WithNoPortChosenTheProgramAsksForOne()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                Ui.Dialog check = Ui.OnMessage();
                // Ui.Run has reset WriteData, so no port is set when this button is clicked.
                Ui.Click(form, "toolStripButton5");
                Assert.Equal("请检查串口", check.Text);
            });
        }

        [Fact]
        public void TheCrcIsTheReflectedCcittOne()
        {
            // 0x6F91 is the value the method must return for the ASCII digits 1 to 9, from offset
            // 0 over 9 bytes.
            Assert.Equal(0x6F91, Form1.BLCrc16CcittEncode(Encoding.ASCII.GetBytes("123456789"), 0, 9));
        }
    }
}
