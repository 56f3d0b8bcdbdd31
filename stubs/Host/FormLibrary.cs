// Stand-in for the client's form library: message box (with a test answer hook), a worker that
// runs off the UI thread while the UI keeps pumping, and form placement.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
	public static class PELDEBEXMessageBox
	{
		// When set, no box is shown: the hook gets the text and gives the answer.
		public static Func<string, DialogResult> TestAnswer { get; set; }

		// The text of the last message shown (or answered by TestAnswer).
		public static string LastText { get; private set; }

		public static DialogResult Show(string text)
		{
			return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return Show(null, text, caption, buttons, icon, defaultButton);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			LastText = text;
			var answer = TestAnswer;
			if (answer != null)
			{
				return answer(text);
			}
			return owner == null
				? MessageBox.Show(text, caption, buttons, icon, defaultButton)
				: MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}

	// Runs _Run on a worker thread; the calling (UI) thread keeps pumping messages until it ends,
	// then gets its result or its exception.
	public abstract class AsyncWorker<TParam, TResult>
	{
		protected abstract TResult _Run(TParam param);

		// showWaitCursor: the wait cursor is shown meanwhile; disableOwner: the owner takes no input
		// meanwhile (so a click cannot start the work again).
		public TResult Run(TParam param, bool showWaitCursor, bool disableOwner, Form owner)
		{
			var result = default(TResult);
			ExceptionDispatchInfo error = null;
			var worker = new Thread(() =>
			{
				try
				{
					result = _Run(param);
				}
				catch (Exception ex)
				{
					error = ExceptionDispatchInfo.Capture(ex);
				}
			});
			worker.IsBackground = true;

			var wasEnabled = owner?.Enabled ?? false;
			if (showWaitCursor)
			{
				Cursor.Current = Cursors.WaitCursor;
			}
			if (disableOwner && owner != null)
			{
				owner.Enabled = false;
			}
			try
			{
				worker.Start();
				while (!worker.Join(20))
				{
					Application.DoEvents();
				}
			}
			finally
			{
				if (disableOwner && owner != null)
				{
					owner.Enabled = wasEnabled;
				}
				if (showWaitCursor)
				{
					Cursor.Current = Cursors.Default;
				}
			}

			error?.Throw();
			return result;
		}
	}

	public static class Common
	{
		// Centres the form over the owner (over the screen when there is none).
		public static void CenterFormStartPosition(Form form, Form owner)
		{
			if (owner == null || !owner.Visible)
			{
				form.StartPosition = FormStartPosition.CenterScreen;
				return;
			}
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new System.Drawing.Point(
				owner.Left + (owner.Width - form.Width) / 2,
				owner.Top + (owner.Height - form.Height) / 2);
		}
	}
}
