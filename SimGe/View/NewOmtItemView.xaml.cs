/*
 * Moves keyboard focus to a name text box when a group box becomes visible. Each of the fifteen
 * GroupBox_IsVisibleChanged handlers follows the same pattern and differs only in its target box.
 * The XAML wires each handler to its group box, so the form's first field gets focus as soon as
 * its section appears. The focus call is queued on the dispatcher rather than made at once. The
 * handler number does not always match the box number.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SimGe.View
{
	public partial class NewOmtItemView : UserControl
	{
		public NewOmtItemView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Handler 1 focuses tb_name3, not tb_name1. Handler 2 focuses tb_name1 and handler 3
		/// focuses tb_name2. From handler 4 onward the numbers match.
		/// </summary>
		private void GroupBox_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The test reads the control's own Visibility, not the sender's. Focus moves only
			// while the whole view is shown, whichever group box raised the event.
			if (this.Visibility == Visibility.Visible)
			{
				// BeginInvoke runs the focus call after the dispatcher has handled the pending
				// visibility change and layout. A text box that is not yet laid out may refuse
				// focus if called directly.
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name3);
				}));
			}
		}
		/// <summary>
		/// Same pattern as handler 1, with tb_name1 as the target.
		/// </summary>
		private void GroupBox_IsVisibleChanged_2(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name1);
				}));
			}
		}
		/// <summary>
		/// Same pattern, with tb_name2 as the target.
		/// </summary>
		private void GroupBox_IsVisibleChanged_3(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name2);
				}));
			}
		}
		/// <summary>
		/// From here on, handler N focuses tb_nameN.
		/// </summary>
		private void GroupBox_IsVisibleChanged_4(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name4);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_5(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name5);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_6(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name6);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_7(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name7);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_8(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name8);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_9(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name9);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_10(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name10);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_11(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name11);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_12(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name12);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_13(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name13);
				}));
			}
		}
		private void GroupBox_IsVisibleChanged_14(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name14);
				}));
			}
		}
		/// <summary>
		/// The last handler. A new section needs its own handler with the same visibility check and
		/// deferred focus.
		/// </summary>
		private void GroupBox_IsVisibleChanged_15(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.Visibility == Visibility.Visible)
			{
				this.Dispatcher.BeginInvoke(new System.Action(() =>
				{
					Keyboard.Focus(tb_name15);
				}));
			}
		}
	}
}
