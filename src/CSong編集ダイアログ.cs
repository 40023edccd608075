/*
 * Dialog with fixed-position labels and text boxes for a node's type, title, artist, data creator,
 * comment and file path, plus OK and Cancel.
 */
using System.Windows.Forms;

namespace StrokeStyleT
{
	/// <summary>
	/// 設定ウィンドウの曲ツリーで、曲または BOX の情報を編集するダイアログ。
	/// </summary>
	internal class CSong編集ダイアログ : Form
	{
		private System.Windows.Forms.Label labelノード種別;
		private System.Windows.Forms.Label labelタイトル;
		private System.Windows.Forms.Label labelアーティスト;
		private System.Windows.Forms.Label labelデータ製作者;
		private System.Windows.Forms.Label labelコメント;
		private System.Windows.Forms.Label labelファイルパス;
		/// <summary>
		/// The text boxes are public so the caller fills and reads them; the node type box is
		/// read-only.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxノード種別;
		public System.Windows.Forms.TextBox textBoxタイトル;
		public System.Windows.Forms.TextBox textBoxアーティスト;
		public System.Windows.Forms.TextBox textBoxデータ製作者;
		public System.Windows.Forms.TextBox textBoxコメント;
		public System.Windows.Forms.TextBox textBoxファイルパス;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		// コンストラクタ

		public CSong編集ダイアログ()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelノード種別 = new System.Windows.Forms.Label();
			this.labelタイトル = new System.Windows.Forms.Label();
			this.labelアーティスト = new System.Windows.Forms.Label();
			this.labelデータ製作者 = new System.Windows.Forms.Label();
			this.labelコメント = new System.Windows.Forms.Label();
			this.labelファイルパス = new System.Windows.Forms.Label();
			this.textBoxノード種別 = new System.Windows.Forms.TextBox();
			this.textBoxタイトル = new System.Windows.Forms.TextBox();
			this.textBoxアーティスト = new System.Windows.Forms.TextBox();
			this.textBoxデータ製作者 = new System.Windows.Forms.TextBox();
			this.textBoxコメント = new System.Windows.Forms.TextBox();
			this.textBoxファイルパス = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelノード種別
			// 
			this.labelノード種別.AutoSize = true;
			this.labelノード種別.Location = new System.Drawing.Point( 12, 15 );
			this.labelノード種別.Name = "labelノード種別";
			this.labelノード種別.TabIndex = 0;
			this.labelノード種別.Text = "ノード種別";
			// 
			// textBoxノード種別
			// 
			this.textBoxノード種別.Location = new System.Drawing.Point( 100, 12 );
			this.textBoxノード種別.Name = "textBoxノード種別";
			this.textBoxノード種別.ReadOnly = true;
			this.textBoxノード種別.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxノード種別.TabIndex = 1;
			// 
			// labelタイトル
			// 
			this.labelタイトル.AutoSize = true;
			this.labelタイトル.Location = new System.Drawing.Point( 12, 42 );
			this.labelタイトル.Name = "labelタイトル";
			this.labelタイトル.TabIndex = 2;
			this.labelタイトル.Text = "タイトル";
			// 
			// textBoxタイトル
			// 
			this.textBoxタイトル.Location = new System.Drawing.Point( 100, 39 );
			this.textBoxタイトル.Name = "textBoxタイトル";
			this.textBoxタイトル.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxタイトル.TabIndex = 3;
			// 
			// labelアーティスト
			// 
			this.labelアーティスト.AutoSize = true;
			this.labelアーティスト.Location = new System.Drawing.Point( 12, 69 );
			this.labelアーティスト.Name = "labelアーティスト";
			this.labelアーティスト.TabIndex = 4;
			this.labelアーティスト.Text = "アーティスト";
			// 
			// textBoxアーティスト
			// 
			this.textBoxアーティスト.Location = new System.Drawing.Point( 100, 66 );
			this.textBoxアーティスト.Name = "textBoxアーティスト";
			this.textBoxアーティスト.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxアーティスト.TabIndex = 5;
			// 
			// labelデータ製作者
			// 
			this.labelデータ製作者.AutoSize = true;
			this.labelデータ製作者.Location = new System.Drawing.Point( 12, 96 );
			this.labelデータ製作者.Name = "labelデータ製作者";
			this.labelデータ製作者.TabIndex = 6;
			this.labelデータ製作者.Text = "データ製作者";
			// 
			// textBoxデータ製作者
			// 
			this.textBoxデータ製作者.Location = new System.Drawing.Point( 100, 93 );
			this.textBoxデータ製作者.Name = "textBoxデータ製作者";
			this.textBoxデータ製作者.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxデータ製作者.TabIndex = 7;
			// 
			// labelコメント
			// 
			this.labelコメント.AutoSize = true;
			this.labelコメント.Location = new System.Drawing.Point( 12, 123 );
			this.labelコメント.Name = "labelコメント";
			this.labelコメント.TabIndex = 8;
			this.labelコメント.Text = "コメント";
			// 
			// textBoxコメント
			// 
			this.textBoxコメント.Location = new System.Drawing.Point( 100, 120 );
			this.textBoxコメント.Name = "textBoxコメント";
			this.textBoxコメント.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxコメント.TabIndex = 9;
			// 
			// labelファイルパス
			// 
			this.labelファイルパス.AutoSize = true;
			this.labelファイルパス.Location = new System.Drawing.Point( 12, 150 );
			this.labelファイルパス.Name = "labelファイルパス";
			this.labelファイルパス.TabIndex = 10;
			this.labelファイルパス.Text = "ファイルパス";
			// 
			// textBoxファイルパス
			// 
			this.textBoxファイルパス.Location = new System.Drawing.Point( 100, 147 );
			this.textBoxファイルパス.Name = "textBoxファイルパス";
			this.textBoxファイルパス.Size = new System.Drawing.Size( 360, 19 );
			this.textBoxファイルパス.TabIndex = 11;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point( 304, 180 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size( 75, 23 );
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 385, 180 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// CSong編集ダイアログ
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 472, 215 );
			this.Controls.Add( this.labelノード種別 );
			this.Controls.Add( this.textBoxノード種別 );
			this.Controls.Add( this.labelタイトル );
			this.Controls.Add( this.textBoxタイトル );
			this.Controls.Add( this.labelアーティスト );
			this.Controls.Add( this.textBoxアーティスト );
			this.Controls.Add( this.labelデータ製作者 );
			this.Controls.Add( this.textBoxデータ製作者 );
			this.Controls.Add( this.labelコメント );
			this.Controls.Add( this.textBoxコメント );
			this.Controls.Add( this.labelファイルパス );
			this.Controls.Add( this.textBoxファイルパス );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.buttonCancel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CSong編集ダイアログ";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "曲の編集";
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
