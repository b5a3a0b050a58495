/*
 * A terminal-style user control: each character passed to DataReceived is added to a bounded
 * buffer, and a timer copies that buffer into the multiline box. Typed keys and sent command lines
 * leave through two events for the host to transmit. Both events are raised without a null check,
 * so the host subscribes before the user types or sends. Sent commands are kept most-recent-first
 * in the combo box and stored under a registry key; the key is read once in the constructor and
 * written when the control is quit.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using Microsoft.Win32;


namespace RemoteControl.RadioControl
{
	/// <summary>
	/// Summary description for AdvancedRadioControl.
	/// </summary>
	public class AdvancedRadioControl : System.Windows.Forms.UserControl
	{
		public delegate void UserRequest(object sender, KeyPressEventArgs e);
		public event UserRequest OnUserRequest;
		public delegate void UserStringRequest(object sender, string s);
		public event UserStringRequest OnUserStringRequest;

		private System.ComponentModel.IContainer components;
		private RegistryKey _myRegMRUCommandList;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Timer timerUpdateTerminal;
		private System.Windows.Forms.CheckBox checkBoxCR;
		private System.Windows.Forms.ComboBox comboBoxCommandList;
		private string sTerminalString = "";
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.CheckBox checkBoxLF;

		public AdvancedRadioControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The machine-wide hive is tried first and the per-user hive second. If both fail the
			// key stays null, and the command list is then neither loaded nor saved.
			try
			{
				_myRegMRUCommandList = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DorviVo\\RemoteControl\\Advanced");
			}
			catch (Exception)
			{
				try
				{
					_myRegMRUCommandList = Registry.CurrentUser.CreateSubKey("SOFTWARE\\DorviVo\\RemoteControl\\Advanced");
				}
				catch (Exception)
				{
					_myRegMRUCommandList = null;
				}
			}

			// Must run after InitializeComponent, because it fills the combo box created there.
			RestoreMRUCommandList();
		}

		/// <summary>
		/// Lets the host run the same teardown as the QUIT button: the view is cleared, the control
		/// disabled and the command list saved.
		/// </summary>
		public void CloseDialog()
		{
			buttonQuit_Click(null,null);
		}

		private void RestoreMRUCommandList()
		{
			if (_myRegMRUCommandList != null)
			{
				string[] sCommands = _myRegMRUCommandList.GetValueNames();
				foreach (string s in sCommands)
				{
					comboBoxCommandList.Items.Add(_myRegMRUCommandList.GetValue(s));
				}
			}
		}
		private void SaveMRUCommandList()
		{
			if (_myRegMRUCommandList != null)
			{
				int i = 0;
				try
				{
					foreach (string s in comboBoxCommandList.Items)
					{
						_myRegMRUCommandList.SetValue("AdvancedCommand" + i.ToString(), s);
						// The check sees the index that was just written, so indices 0 through 10
						// are written and at most 11 commands persist.
						if (i++ >= 10)
						{
							break;
						}
					}
				}
				catch (InvalidOperationException)
				{
				}
				catch (InvalidCastException)
				{
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The timer is disposed explicitly here, besides the components container.
				timerUpdateTerminal.Dispose();
				if(_myRegMRUCommandList != null)
				{
					_myRegMRUCommandList.Close();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.timerUpdateTerminal = new System.Windows.Forms.Timer();
			this.checkBoxCR = new System.Windows.Forms.CheckBox();
			this.comboBoxCommandList = new System.Windows.Forms.ComboBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.checkBoxLF = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(455, 375);
			this.textBox1.TabIndex = 0;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Location = new System.Drawing.Point(380, 376);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(72, 20);
			this.buttonQuit.TabIndex = 1;
			this.buttonQuit.Text = "QUIT";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// timerUpdateTerminal
			// 
			this.timerUpdateTerminal.Enabled = true;
			this.timerUpdateTerminal.Interval = 150;
			this.timerUpdateTerminal.Tick += new System.EventHandler(this.timerUpdateTerminal_Tick);
			// 
			// checkBoxCR
			// 
			this.checkBoxCR.Checked = true;
			this.checkBoxCR.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCR.Location = new System.Drawing.Point(286, 376);
			this.checkBoxCR.Name = "checkBoxCR";
			this.checkBoxCR.Size = new System.Drawing.Size(49, 20);
			this.checkBoxCR.TabIndex = 2;
			this.checkBoxCR.Text = "CR";
			// 
			// comboBoxCommandList
			// 
			this.comboBoxCommandList.Location = new System.Drawing.Point(3, 376);
			this.comboBoxCommandList.Name = "comboBoxCommandList";
			this.comboBoxCommandList.Size = new System.Drawing.Size(195, 22);
			this.comboBoxCommandList.TabIndex = 3;
			// 
			// buttonSend
			// 
			this.buttonSend.Location = new System.Drawing.Point(207, 376);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(72, 20);
			this.buttonSend.TabIndex = 4;
			this.buttonSend.Text = "SEND";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// checkBoxLF
			// 
			this.checkBoxLF.Checked = true;
			this.checkBoxLF.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLF.Location = new System.Drawing.Point(331, 376);
			this.checkBoxLF.Name = "checkBoxLF";
			this.checkBoxLF.Size = new System.Drawing.Size(49, 20);
			this.checkBoxLF.TabIndex = 5;
			this.checkBoxLF.Text = "LF";
			// 
			// AdvancedRadioControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.buttonQuit);
			this.Controls.Add(this.checkBoxLF);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.comboBoxCommandList);
			this.Controls.Add(this.checkBoxCR);
			this.Controls.Add(this.textBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Name = "AdvancedRadioControl";
			this.Size = new System.Drawing.Size(455, 400);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Quitting disables the control rather than disposing it, so the host can enable it again
		/// later with an empty terminal.
		/// </summary>
		private void buttonQuit_Click(object sender, EventArgs e)
		{
			textBox1.Text = "";
			sTerminalString = "";
			this.Enabled = false;

			SaveMRUCommandList();
		}

		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnUserRequest(sender,e);
		}

		public void DataReceived(char c)
		{
			sTerminalString += c;
			// Called once per character, so removing one character whenever the length passes 5000
			// keeps the buffer at 5000, dropping the oldest.
			if (sTerminalString.Length > 5000)
			{
				sTerminalString=sTerminalString.Remove(0,1);
			}
		}

		private void timerUpdateTerminal_Tick(object sender, EventArgs e)
		{
			// The box is rewritten only when it differs from the buffer, which keeps the scroll
			// position steady between 150 ms ticks. A key typed into the box makes them differ, so
			// it is replaced on the next tick unless it comes back through DataReceived.
			if (textBox1.Text != sTerminalString)
			{
				textBox1.Text = sTerminalString;
				// Update proper scrolling
				textBox1.SelectionStart = textBox1.Text.Length;
				textBox1.ScrollToCaret();
			}
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			string s = comboBoxCommandList.Text;
			try
			{
				// An existing copy of the command is dropped so that it moves to the top. The
				// caught exceptions end the scan but never stop the send.
				foreach (string mru in comboBoxCommandList.Items)
				{
					if (mru == comboBoxCommandList.Text)
					{
						comboBoxCommandList.Items.Remove(mru);
					}
				}
			}
			catch (InvalidOperationException)
			{
			}
			catch (InvalidCastException)
			{
			}

			comboBoxCommandList.Items.Insert(0, s);
			comboBoxCommandList.Text = "";

			// With both boxes checked, "abc" is sent as "abc\r\n"; the stored command list keeps
			// the bare text.
			if (checkBoxCR.Checked)
			{
				s += "\r";
			}
			if (checkBoxLF.Checked)
			{
				s += "\n";
			}
			OnUserStringRequest(sender,s);
		}
	}
}
