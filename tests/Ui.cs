/*
 * Runs every test's Form1 on one shared STA background thread fed by a blocking queue, much as a
 * single program run would. Run resets WriteData's static fields, queues a job that creates the
 * form and enters Application.Run, starts the test body from a one-shot timer once the loop is
 * running, and makes the test thread wait on an event. Modal dialogs are answered by background
 * pollers that the test registers before the click that opens them; each poller scans
 * Application.OpenForms and hands its answer to the form's thread with BeginInvoke. A generation
 * counter raised after each Run stops pollers left unused by earlier tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IntercomProgramSoft.Tests
{
    /// <summary>
    /// 测试辅助：在有消息循环的界面线程上启动 Form1（与 Program.Main 相同），
    /// 并像用户一样应答模态对话框（消息框、文件对话框、程序自己的对话框）。
    /// </summary>
    static class Ui
    {
        // 程序自己拼出的 data.ini 路径
        public static readonly string IniPath = AppDomain.CurrentDomain.BaseDirectory + "data.ini";

        /// <summary>
        /// Walks up from the output directory until the relative path exists there.
        /// </summary>
        public static string RepoFile(string relative)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, relative))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, relative);
        }

        /// <summary>写入 data.ini：随程序发布的那份，按需改几个键。</summary>
        public static void WriteIni(string model = "D644", string language = "Chinese", string mix = "Close")
        {
            // Each Replace takes effect only if the shipped file contains that exact default line.
            string ini = File.ReadAllText(RepoFile("src/data.ini"))
                .Replace("IntercomModel=D644", "IntercomModel=" + model)
                .Replace("Language=Chinese", "Language=" + language)
                .Replace("MixChTypeVisible=Close", "MixChTypeVisible=" + mix);
            File.WriteAllText(IniPath, ini);
        }

        /// <summary>
        /// 在界面线程上（所有测试共用一个，如同一个程序）：WriteData 回到初值，建立 Form1 并进入消息循环，
        /// 循环开始后执行 body，然后关闭窗口。超时或 body 出错则测试失败。
        /// </summary>
        public static void Run(Action<Form1> body, int seconds = 90)
        {
            // Set on the UI thread and rethrown on the test thread.
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // 没有初值的字段先清零，再重跑静态构造赋初值
            foreach (FieldInfo f in typeof(WriteData).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            typeof(WriteData).TypeInitializer.Invoke(null, null);
            jobs.Add(() =>
            {
                Form1 form = new Form1();
                // A Forms timer ticks only once the message loop runs, so the body runs inside
                // Application.Run and can open modal dialogs.
                System.Windows.Forms.Timer start = new System.Windows.Forms.Timer();
                start.Interval = 100;
                start.Tick += (s, e) =>
                {
                    // Stopped first, so another tick cannot start the body again while it pumps
                    // messages in a dialog or in Until.
                    start.Stop();
                    try { body(form); }
                    catch (Exception ex) { error = ex; }
                    // Closing the main form ends Application.Run, which lets done be set.
                    form.Close();
                };
                start.Start();
                Application.Run(form);
                done.Set();
            });
            // If the body hangs, the job still holds the UI thread when the wait times out.
            bool finished = done.WaitOne(seconds * 1000);
            // Raised whether or not the run finished, so pollers registered by this test stop
            // before the next one starts.
            Interlocked.Increment(ref generation);
            Assert.True(finished, "the program did not finish in " + seconds + " s");
            // ExceptionDispatchInfo keeps the body's original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> jobs = uiThread();
        // 每个测试一代：上一个测试没用上的应答不会去应答下一个测试的对话框
        private static int generation;

        private static System.Collections.Concurrent.BlockingCollection<Action> uiThread()
        {
            var queue = new System.Collections.Concurrent.BlockingCollection<Action>();
            // One consumer thread runs the queued jobs in order, one at a time.
            Thread thread = new Thread(() => { foreach (Action job in queue.GetConsumingEnumerable()) job(); });
            thread.IsBackground = true;
            // WinForms and its common dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static string[] Texts(TreeNode node)
        {
            List<string> texts = new List<string>();
            // Trailing NULs are trimmed because node texts can come from fixed-size byte fields.
            foreach (TreeNode child in node.Nodes) texts.Add(child.Text.TrimEnd('\0'));
            return texts.ToArray();
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null) type = type.BaseType;
            // Walks base types, because GetField does not return private fields declared on a base
            // class.
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Click(Form1 form, string menuItem)
        {
            // PerformClick runs the handler on the calling thread, so a modal dialog it opens
            // blocks here until a poller answers it.
            Field<ToolStripItem>(form, menuItem).PerformClick();
        }

        /// <summary>在界面线程上等待条件成立，其间照常处理消息。</summary>
        public static bool Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents keeps handlers and BeginInvoke answers running while waiting.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checked once more, so a condition that becomes true at the deadline still counts.
            return condition();
        }

        /// <summary>一个被应答的对话框：显示的文字，是否出现过，和显示它的线程。</summary>
        public class Dialog
        {
            /// <summary>
            /// Volatile because the poller thread sets it while other threads read it.
            /// </summary>
            public volatile bool Seen;
            public string Text;
            public int ThreadId;
        }

        /// <summary>应答下一个消息框（系统消息框或 MSG_Show），按“确定”，记下其文字。</summary>
        public static Dialog OnMessage()
        {
            return Answer(f => f.GetType().Name == "MessageBoxForm" || f is MSG_Show, (f, d) =>
            {
                // For MSG_Show the text is taken from WriteData.promes, and for a system message
                // box from its msgbox_text field.
                d.Text = f is MSG_Show ? WriteData.promes
                    : Field<string>(f, "msgbox_text");
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>应答下一个打开/保存文件对话框：填入文件名并按“打开/保存”。</summary>
        public static Dialog OnFile(string path)
        {
            return Answer(f => f.GetType().Name == "DialogForm", (f, d) =>
            {
                // The dialog form's owner field holds the file dialog whose file name box and
                // button are used.
                object dialog = Field<object>(f, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                d.Text = path;
            });
        }

        /// <summary>应答下一个类型为 T 的模态窗体。</summary>
        public static Dialog On<T>(Action<T> answer) where T : Form
        {
            return Answer(f => f is T, (f, d) => answer((T)f));
        }

        // 后台轮询打开的窗体，找到可见的模态窗体后在其所属线程上应答
        private static Dialog Answer(Func<Form, bool> match, Action<Form, Dialog> answer)
        {
            Dialog dialog = new Dialog();
            // Captured at registration; the poller quits once Run has raised the generation.
            int mine = generation;
            Thread poll = new Thread(() =>
            {
                while (!dialog.Seen && mine == Volatile.Read(ref generation))
                {
                    Thread.Sleep(50);
                    List<Form> forms = new List<Form>();
                    // Enumeration can throw while the UI thread opens or closes a form; that pass
                    // is skipped.
                    try { foreach (Form f in Application.OpenForms) forms.Add(f); }
                    catch (InvalidOperationException) { continue; }
                    foreach (Form f in forms)
                    {
                        // A created handle is needed for BeginInvoke, and Modal keeps the main
                        // window from matching.
                        if (f.IsHandleCreated && f.Visible && f.Modal && match(f))
                        {
                            // Set before the invoke so the loop ends and the same dialog is never
                            // answered twice.
                            dialog.Seen = true;
                            // The answer runs on the form's own thread, and its thread id is
                            // recorded for the timeout test.
                            f.BeginInvoke((MethodInvoker)(() => { dialog.ThreadId = Thread.CurrentThread.ManagedThreadId; answer(f, dialog); }));
                            break;
                        }
                    }
                }
            });
            poll.IsBackground = true;
            poll.Start();
            return dialog;
        }
    }
}
