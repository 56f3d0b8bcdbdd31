using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reporting.Tests
{
	/// <summary>
	/// Opens a module the way the start does, on a fresh copy of the sample data, and pumps the UI thread.
	/// </summary>
	public abstract class UiTest : IDisposable
	{
		protected Form Form;
		protected Control Module;
		protected readonly string DataFile;

		/// <summary>The texts of the messages shown, answered with <see cref="Answer"/> instead of a message box.</summary>
		protected readonly List<string> Messages = new List<string>();
		protected DialogResult Answer = DialogResult.OK;

		protected UiTest()
		{
			PELDEBEX.Library.FormLibrary.PELDEBEXMessageBox.TestAnswer = text =>
			{
				Messages.Add(text);
				return Answer;
			};
			DataFile = Path.Combine(Path.GetTempPath(), "reporting-" + Guid.NewGuid().ToString("N") + ".json");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json"), DataFile);
		}

		protected Control Open(string moduleKey, string userName = null, Action<Control> beforeShow = null)
		{
			Form = ReportingHost.Program.Open(moduleKey, DataFile, userName);
			beforeShow?.Invoke(Form.Controls[0]);
			Form.Show();
			Module = Form.Controls[0];
			Pump(200);
			return Module;
		}

		/// <summary>Pumps the message loop until the condition holds (fails after 10 s).</summary>
		public static void PumpUntil(Func<bool> condition, string what = "condition")
		{
			var watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.ElapsedMilliseconds < 10000, "timed out waiting for " + what);
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
		}

		public static void Pump(int milliseconds)
		{
			var watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Answers the next window that opens the way a user would, from a timer
		/// tick inside its modal loop. Disposing the returned timer stops waiting.
		/// </summary>
		public Timer WhenModal(Action<Form> answer)
		{
			var before = Application.OpenForms.Cast<Form>().ToList();
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => !before.Contains(f) && f.Visible);
				if (modal != null)
				{
					timer.Stop();
					timer.Dispose();
					answer(modal);
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>Clicks the button with the given text in a window.</summary>
		public static void ClickButton(Control window, string text)
		{
			All(window).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (var grandChild in All(child))
				{
					yield return grandChild;
				}
			}
		}

		/// <summary>Reads a field of the module (or of an object) by name, through its class hierarchy.</summary>
		public static T Get<T>(object owner, string name)
		{
			for (var type = owner.GetType(); type != null; type = type.BaseType)
			{
				var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static object Call(object owner, string name, params object[] args)
		{
			for (var type = owner.GetType(); type != null; type = type.BaseType)
			{
				var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (method != null)
				{
					return method.Invoke(owner, args);
				}
			}
			throw new MissingMethodException(owner.GetType().Name, name);
		}

		public virtual void Dispose()
		{
			PELDEBEX.Library.FormLibrary.PELDEBEXMessageBox.TestAnswer = null;
			Form?.Close();
			Form?.Dispose();
			Application.DoEvents();
			File.Delete(DataFile);
		}
	}
}
