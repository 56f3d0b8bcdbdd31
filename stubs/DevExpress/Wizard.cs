// Stand-in for DevExpress XtraWizard (commercial, not served here): a wizard control that shows one page at a time
// under a title and above Back / Next (Finish on the last page) / Cancel buttons, validating each page on Next.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
	/// <summary>
	/// Lays out pages with a 64-pixel header on top and a 44-pixel button bar at the bottom, and
	/// fills the rest with every page through OnLayout. Adding a page to Pages runs OnPageAdded,
	/// which parents the page and calls UpdateState. SelectedPage falls back to the first page
	/// until one is chosen. UpdateState shows only the selected page, disables Back on the first
	/// page, swaps Next for Finish on the last page, and refreshes the header and both layouts.
	/// ChangePage raises SelectedPageChanging before storing the new page and raises
	/// SelectedPageChanged after, so a cancelled change leaves everything as it was. LayoutButtons
	/// places the visible buttons right to left, starting 12 pixels from the edge, with Cancel
	/// rightmost.
	/// </summary>
	public enum Direction
	{
		Forward,
		Backward
	}

	public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

	public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

	public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

	public class WizardPageValidatingEventArgs : EventArgs
	{
		public WizardPageValidatingEventArgs(Direction direction)
		{
			Direction = direction;
		}

		public Direction Direction { get; }

		public bool Valid { get; set; } = true;

		public string ErrorText { get; set; } = string.Empty;
	}

	public class WizardPageChangedEventArgs : EventArgs
	{
		public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
		{
			PrevPage = prevPage;
			Page = page;
			Direction = direction;
		}

		public BaseWizardPage PrevPage { get; }

		public BaseWizardPage Page { get; }

		public Direction Direction { get; }
	}

	public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
	{
		public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction)
		{
		}

		public bool Cancel { get; set; }
	}

	/// <summary>A page: a panel whose Text is its title.</summary>
	public class BaseWizardPage : Panel
	{
		private string m_descriptionText = string.Empty;

		public event WizardPageValidatingEventHandler PageValidating;

		[Browsable(true)]
		public override string Text
		{
			get => base.Text;
			set
			{
				base.Text = value;
				(Parent as WizardControl)?.UpdateHeader();
			}
		}

		public string DescriptionText
		{
			get => m_descriptionText;
			set
			{
				m_descriptionText = value ?? string.Empty;
				(Parent as WizardControl)?.UpdateHeader();
			}
		}

		internal void RaisePageValidating(WizardPageValidatingEventArgs e)
		{
			PageValidating?.Invoke(this, e);
		}
	}

	public class WizardPage : BaseWizardPage
	{
	}

	public class WelcomeWizardPage : BaseWizardPage
	{
	}

	public class CompletionWizardPage : BaseWizardPage
	{
	}

	public class WizardPageCollection : Collection<BaseWizardPage>
	{
		private readonly WizardControl m_owner;

		internal WizardPageCollection(WizardControl owner)
		{
			m_owner = owner;
		}

		public void AddRange(BaseWizardPage[] pages)
		{
			foreach (var page in pages)
			{
				Add(page);
			}
		}

		protected override void InsertItem(int index, BaseWizardPage item)
		{
			base.InsertItem(index, item);
			m_owner.OnPageAdded(item);
		}
	}

	/// <summary>
	/// Next validates the shown page (PageValidating; an invalid page stays, with its ErrorText shown under the
	/// title), then raises SelectedPageChanging (cancellable) and SelectedPageChanged. Back skips validation.
	/// Finish raises FinishClick and Cancel raises CancelClick; unless cancelled, both close the form.
	/// PerformNext, PerformBack, PerformFinish and PerformCancel do what the buttons do.
	/// </summary>
	public class WizardControl : Control, ISupportInitialize
	{
		private const int HeaderHeight = 64;
		private const int ButtonBarHeight = 44;

		private readonly Panel m_header;
		private readonly Label m_title;
		private readonly Label m_description;
		private readonly Label m_error;
		private readonly Panel m_buttonBar;
		private readonly Button m_back;
		private readonly Button m_next;
		private readonly Button m_finish;
		private readonly Button m_cancel;
		private BaseWizardPage m_selectedPage;

		public WizardControl()
		{
			Pages = new WizardPageCollection(this);
			m_title = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
			m_description = new Label { Location = new Point(24, 32), AutoSize = true };
			m_error = new Label { Location = new Point(24, 48), AutoSize = true, ForeColor = Color.Firebrick };
			m_header = new Panel { BackColor = SystemColors.Window };
			m_header.Controls.AddRange(new Control[] { m_title, m_description, m_error });
			m_back = CreateButton("< Back", (s, e) => PerformBack());
			m_next = CreateButton("Next >", (s, e) => PerformNext());
			m_finish = CreateButton("Finish", (s, e) => PerformFinish());
			m_cancel = CreateButton("Cancel", (s, e) => PerformCancel());
			m_buttonBar = new Panel();
			m_buttonBar.Controls.AddRange(new Control[] { m_back, m_next, m_finish, m_cancel });
			m_buttonBar.Layout += (s, e) => LayoutButtons();
			Controls.Add(m_header);
			Controls.Add(m_buttonBar);
			UpdateState();
		}

		public event CancelEventHandler FinishClick;

		public event CancelEventHandler CancelClick;

		public event WizardPageChangingEventHandler SelectedPageChanging;

		public event WizardPageChangedEventHandler SelectedPageChanged;

		public WizardPageCollection Pages { get; }

		/// <summary>The shown page; setting it shows that page and raises SelectedPageChanging/Changed (no validation).</summary>
		public BaseWizardPage SelectedPage
		{
			get => m_selectedPage ?? (Pages.Count > 0 ? Pages[0] : null);
			set
			{
				var current = SelectedPage;
				if (value == null || value == current)
				{
					return;
				}
				var direction = Pages.IndexOf(value) < Pages.IndexOf(current) ? Direction.Backward : Direction.Forward;
				ChangePage(current, value, direction);
			}
		}

		protected override Size DefaultSize => new Size(500, 400);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			UpdateState();
		}

		/// <summary>Validates the shown page and moves to the next one when valid.</summary>
		public void PerformNext()
		{
			var index = Pages.IndexOf(SelectedPage);
			if (index < 0 || index >= Pages.Count - 1 || !ValidateSelectedPage(Direction.Forward))
			{
				return;
			}
			ChangePage(SelectedPage, Pages[index + 1], Direction.Forward);
		}

		public void PerformBack()
		{
			var index = Pages.IndexOf(SelectedPage);
			if (index <= 0)
			{
				return;
			}
			ValidateSelectedPage(Direction.Backward);
			ChangePage(SelectedPage, Pages[index - 1], Direction.Backward);
		}

		/// <summary>Validates the shown page, raises FinishClick and, unless cancelled, closes the form.</summary>
		public void PerformFinish()
		{
			if (!ValidateSelectedPage(Direction.Forward))
			{
				return;
			}
			var args = new CancelEventArgs();
			FinishClick?.Invoke(this, args);
			if (!args.Cancel)
			{
				CloseForm(DialogResult.OK);
			}
		}

		/// <summary>Raises CancelClick and, unless cancelled, closes the form with DialogResult.Cancel.</summary>
		public void PerformCancel()
		{
			var args = new CancelEventArgs();
			CancelClick?.Invoke(this, args);
			if (!args.Cancel)
			{
				CloseForm(DialogResult.Cancel);
			}
		}

		internal void OnPageAdded(BaseWizardPage page)
		{
			if (page.Parent != this)
			{
				Controls.Add(page);
			}
			UpdateState();
		}

		internal void UpdateHeader()
		{
			var page = SelectedPage;
			m_title.Text = page?.Text ?? string.Empty;
			m_description.Text = page?.DescriptionText ?? string.Empty;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is BaseWizardPage)
			{
				UpdateState();
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			var client = ClientRectangle;
			m_header.SetBounds(0, 0, client.Width, HeaderHeight);
			m_buttonBar.SetBounds(0, client.Height - ButtonBarHeight, client.Width, ButtonBarHeight);
			var content = new Rectangle(0, HeaderHeight, client.Width, Math.Max(0, client.Height - HeaderHeight - ButtonBarHeight));
			foreach (Control control in Controls)
			{
				if (control is BaseWizardPage page)
				{
					page.Bounds = content;
				}
			}
		}

		/// <summary>Right-aligns the shown buttons (on the bar's own layout, so that scaling cannot move them).</summary>
		private void LayoutButtons()
		{
			var x = m_buttonBar.ClientSize.Width - 12;
			foreach (var button in new[] { m_cancel, m_finish, m_next, m_back })
			{
				if (button.Visible)
				{
					x -= button.Width;
					button.Location = new Point(x, (m_buttonBar.ClientSize.Height - button.Height) / 2);
					x -= 8;
				}
			}
		}

		private static Button CreateButton(string text, EventHandler click)
		{
			var button = new Button { Text = text, Size = new Size(80, 26) };
			button.Click += click;
			return button;
		}

		private bool ValidateSelectedPage(Direction direction)
		{
			var page = SelectedPage;
			if (page == null)
			{
				return false;
			}
			var args = new WizardPageValidatingEventArgs(direction);
			page.RaisePageValidating(args);
			m_error.Text = args.Valid ? string.Empty : args.ErrorText;
			return args.Valid;
		}

		private void ChangePage(BaseWizardPage previous, BaseWizardPage page, Direction direction)
		{
			var changing = new WizardPageChangingEventArgs(previous, page, direction);
			SelectedPageChanging?.Invoke(this, changing);
			if (changing.Cancel)
			{
				return;
			}
			m_selectedPage = page;
			m_error.Text = string.Empty;
			UpdateState();
			SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, page, direction));
		}

		private void UpdateState()
		{
			var selected = SelectedPage;
			var index = Pages.IndexOf(selected);
			foreach (Control control in Controls)
			{
				if (control is BaseWizardPage page)
				{
					page.Visible = page == selected;
				}
			}
			var isLast = index >= 0 && index == Pages.Count - 1;
			m_back.Enabled = index > 0;
			m_next.Visible = !isLast;
			m_finish.Visible = isLast;
			UpdateHeader();
			PerformLayout();
			m_buttonBar.PerformLayout();
		}

		private void CloseForm(DialogResult result)
		{
			var form = FindForm();
			if (form == null)
			{
				return;
			}
			if (form.Modal)
			{
				// A handler may already have chosen the result; setting it ends the dialog.
				form.DialogResult = form.DialogResult == DialogResult.None ? result : form.DialogResult;
			}
			else
			{
				form.Close();
			}
		}
	}
}
