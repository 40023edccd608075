/*
 * Shows a modal settings dialog that edits the global Config and the SongList files it names, then
 * writes the changes back when the dialog is confirmed. tメイン処理 runs everything in order. It loads
 * Config values into the General tab, then loads every SongList file into the tree while filling a
 * table that pairs tree nodes with SongNode objects. It then shows the dialog while a timer polls
 * drum input to operate it. On OK it copies the controls into Config, saves Config and each
 * SongList, and re-merges the lists. The tree handlers keep the table in step with the tree, and
 * SongList root nodes are never entered in it, which is how roots are told apart from songs and
 * BOXes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using FDK;

namespace StrokeStyleT
{
	/// <summary>
	/// tメイン処理 is the entry point: it fills the controls and the node table before showing the form
	/// and commits the results after it closes.
	/// </summary>
	internal class C設定ウィンドウ : Form
	{
		private System.Windows.Forms.Button button確定;
		private System.Windows.Forms.Button button取り消し;
		private System.Windows.Forms.TabControl tabControl設定;
		private System.Windows.Forms.TabPage tabPage曲の管理;
		private System.Windows.Forms.TreeView treeView曲ツリー;
		private System.Windows.Forms.Label label曲の一覧;
		private System.Windows.Forms.Button button選択項目をBOXから出す;
		private System.Windows.Forms.Button button選択項目をBOXに入れる;
		private System.Windows.Forms.Button buttonフォルダ内指定して曲を追加;
		private System.Windows.Forms.Button button曲を追加;
		private System.Windows.Forms.Button buttonBOXを作成;
		private System.Windows.Forms.Button buttonSongList下へ;
		private System.Windows.Forms.Button buttonSongList上へ;
		private System.Windows.Forms.Button button選択項目をリストから除去;
		private System.Windows.Forms.Button buttonSongListファイルを追加;
		private System.Windows.Forms.TabPage tabPage一般;
		private System.Windows.Forms.GroupBox groupBoxAutoPlay;
		private System.Windows.Forms.CheckBox checkBoxLeftCymbal;
		private System.Windows.Forms.CheckBox checkBoxFootPedal;
		private System.Windows.Forms.CheckBox checkBoxHiHat;
		private System.Windows.Forms.CheckBox checkBoxSnare;
		private System.Windows.Forms.CheckBox checkBoxTom1;
		private System.Windows.Forms.CheckBox checkBox一括切替え;
		private System.Windows.Forms.CheckBox checkBoxTom3;
		private System.Windows.Forms.CheckBox checkBoxTom2;
		private System.Windows.Forms.CheckBox checkBoxBass;
		private System.Windows.Forms.CheckBox checkBoxRightCymbal;
		private System.Windows.Forms.GroupBox groupBox画面;
		private System.Windows.Forms.RadioButton radioButton全画面モード;
		private System.Windows.Forms.RadioButton radioButtonウィンドウモード;
		private System.Windows.Forms.Label labelSpeed;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeed;
		private System.Windows.Forms.GroupBox groupBoxレーン;
		private System.Windows.Forms.GroupBox groupBoxLeftChina;
		private System.Windows.Forms.RadioButton radioButtonLeftChina_Left;
		private System.Windows.Forms.RadioButton radioButtonLeftChina_Right;
		private System.Windows.Forms.GroupBox groupBoxLeftSplash;
		private System.Windows.Forms.RadioButton radioButtonLeftSplash_Right;
		private System.Windows.Forms.RadioButton radioButtonLeftSplash_Left;
		private System.Windows.Forms.GroupBox groupBoxLeftRide;
		private System.Windows.Forms.RadioButton radioButtonLeftRide_Right;
		private System.Windows.Forms.RadioButton radioButtonLeftRide_Left;
		private System.Windows.Forms.GroupBox groupBoxその他;
		private System.Windows.Forms.CheckBox checkBoxBufferInput;
		private System.Windows.Forms.CheckBox checkBoxWriteLog;
		private System.Windows.Forms.CheckBox checkBoxHitSound;
		private System.Windows.Forms.Label labelVirtualHitBarDistance;
		private System.Windows.Forms.NumericUpDown numericUpDownVirtualHitBarDistance;
		private System.Windows.Forms.GroupBox groupBoxHitRange;
		private System.Windows.Forms.Label labelPerfectRange;
		private System.Windows.Forms.NumericUpDown numericUpDownPerfecrRange;
		private System.Windows.Forms.Label labelGreatRange;
		private System.Windows.Forms.NumericUpDown numericUpDownGreatRange;
		private System.Windows.Forms.Label labelPoorRange;
		private System.Windows.Forms.NumericUpDown numericUpDownPoorRange;
		private System.Windows.Forms.Label labelGoodRange;
		private System.Windows.Forms.NumericUpDown numericUpDownGoodRange;
		private System.Windows.Forms.GroupBox groupBoxモード;
		private System.Windows.Forms.CheckBox checkBoxVSyncWait;
		/// <summary>
		/// Holds the node icons; nImageIndexを返す supplies the index into it for every node.
		/// </summary>
		private System.Windows.Forms.ImageList imageListノードアイコン;

		/// <summary>
		/// Pairs each song and BOX tree node with its SongNode; SongList root nodes are never
		/// entered, and that absence is how they are recognized. It is rebuilt each time tメイン処理
		/// runs and is kept in step by every tree edit.
		/// </summary>
		private Dictionary<TreeNode, SongNode> dicノードSong対応表;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created and disposed inside tメイン処理; while the dialog is modal, it polls drum input and
		/// turns it into dialog operations.
		/// </summary>
		private System.Windows.Forms.Timer Timer = null;
		/// <summary>
		/// Holds the ShowDialog result so that the confirm step can read it after the dialog
		/// closes.
		/// </summary>
		private DialogResult dialogResult = DialogResult.OK;
		/// <summary>
		/// Start folder for the file and folder pickers; each successful pick updates it, and all
		/// three add buttons share it.
		/// </summary>
		private string str最後に開いたフォルダ = Global.Folder.strユーザ個別フォルダ;

		// コンストラクタ

		public C設定ウィンドウ()
		{
			// Builds every control and wires the handlers; no Config values are loaded until
			// tメイン処理 runs.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// components owns the image list, so disposing it releases that list along with the
			// form.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the controls, sets their bounds and captions, wires each event handler and
		/// restores the node icon images from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( C設定ウィンドウ ) );
			this.button確定 = new System.Windows.Forms.Button();
			this.button取り消し = new System.Windows.Forms.Button();
			this.tabControl設定 = new System.Windows.Forms.TabControl();
			this.tabPage一般 = new System.Windows.Forms.TabPage();
			this.groupBoxHitRange = new System.Windows.Forms.GroupBox();
			this.labelPoorRange = new System.Windows.Forms.Label();
			this.numericUpDownPoorRange = new System.Windows.Forms.NumericUpDown();
			this.labelGoodRange = new System.Windows.Forms.Label();
			this.numericUpDownGoodRange = new System.Windows.Forms.NumericUpDown();
			this.labelGreatRange = new System.Windows.Forms.Label();
			this.numericUpDownGreatRange = new System.Windows.Forms.NumericUpDown();
			this.labelPerfectRange = new System.Windows.Forms.Label();
			this.numericUpDownPerfecrRange = new System.Windows.Forms.NumericUpDown();
			this.groupBoxその他 = new System.Windows.Forms.GroupBox();
			this.checkBoxHitSound = new System.Windows.Forms.CheckBox();
			this.checkBoxWriteLog = new System.Windows.Forms.CheckBox();
			this.checkBoxBufferInput = new System.Windows.Forms.CheckBox();
			this.groupBoxレーン = new System.Windows.Forms.GroupBox();
			this.groupBoxLeftSplash = new System.Windows.Forms.GroupBox();
			this.radioButtonLeftSplash_Right = new System.Windows.Forms.RadioButton();
			this.radioButtonLeftSplash_Left = new System.Windows.Forms.RadioButton();
			this.groupBoxLeftRide = new System.Windows.Forms.GroupBox();
			this.radioButtonLeftRide_Right = new System.Windows.Forms.RadioButton();
			this.radioButtonLeftRide_Left = new System.Windows.Forms.RadioButton();
			this.groupBoxLeftChina = new System.Windows.Forms.GroupBox();
			this.radioButtonLeftChina_Right = new System.Windows.Forms.RadioButton();
			this.radioButtonLeftChina_Left = new System.Windows.Forms.RadioButton();
			this.groupBox画面 = new System.Windows.Forms.GroupBox();
			this.checkBoxVSyncWait = new System.Windows.Forms.CheckBox();
			this.groupBoxモード = new System.Windows.Forms.GroupBox();
			this.radioButtonウィンドウモード = new System.Windows.Forms.RadioButton();
			this.radioButton全画面モード = new System.Windows.Forms.RadioButton();
			this.labelVirtualHitBarDistance = new System.Windows.Forms.Label();
			this.numericUpDownVirtualHitBarDistance = new System.Windows.Forms.NumericUpDown();
			this.labelSpeed = new System.Windows.Forms.Label();
			this.numericUpDownSpeed = new System.Windows.Forms.NumericUpDown();
			this.groupBoxAutoPlay = new System.Windows.Forms.GroupBox();
			this.checkBoxRightCymbal = new System.Windows.Forms.CheckBox();
			this.checkBoxBass = new System.Windows.Forms.CheckBox();
			this.checkBoxTom3 = new System.Windows.Forms.CheckBox();
			this.checkBoxTom2 = new System.Windows.Forms.CheckBox();
			this.checkBoxTom1 = new System.Windows.Forms.CheckBox();
			this.checkBox一括切替え = new System.Windows.Forms.CheckBox();
			this.checkBoxSnare = new System.Windows.Forms.CheckBox();
			this.checkBoxHiHat = new System.Windows.Forms.CheckBox();
			this.checkBoxFootPedal = new System.Windows.Forms.CheckBox();
			this.checkBoxLeftCymbal = new System.Windows.Forms.CheckBox();
			this.tabPage曲の管理 = new System.Windows.Forms.TabPage();
			this.button選択項目をBOXから出す = new System.Windows.Forms.Button();
			this.button選択項目をBOXに入れる = new System.Windows.Forms.Button();
			this.buttonフォルダ内指定して曲を追加 = new System.Windows.Forms.Button();
			this.button曲を追加 = new System.Windows.Forms.Button();
			this.buttonBOXを作成 = new System.Windows.Forms.Button();
			this.buttonSongList下へ = new System.Windows.Forms.Button();
			this.buttonSongList上へ = new System.Windows.Forms.Button();
			this.button選択項目をリストから除去 = new System.Windows.Forms.Button();
			this.buttonSongListファイルを追加 = new System.Windows.Forms.Button();
			this.label曲の一覧 = new System.Windows.Forms.Label();
			this.treeView曲ツリー = new System.Windows.Forms.TreeView();
			this.imageListノードアイコン = new System.Windows.Forms.ImageList( this.components );
			this.tabControl設定.SuspendLayout();
			this.tabPage一般.SuspendLayout();
			this.groupBoxHitRange.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownPoorRange ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownGoodRange ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownGreatRange ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownPerfecrRange ) ).BeginInit();
			this.groupBoxその他.SuspendLayout();
			this.groupBoxレーン.SuspendLayout();
			this.groupBoxLeftSplash.SuspendLayout();
			this.groupBoxLeftRide.SuspendLayout();
			this.groupBoxLeftChina.SuspendLayout();
			this.groupBox画面.SuspendLayout();
			this.groupBoxモード.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownVirtualHitBarDistance ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownSpeed ) ).BeginInit();
			this.groupBoxAutoPlay.SuspendLayout();
			this.tabPage曲の管理.SuspendLayout();
			this.SuspendLayout();
			// 
			// button確定
			// 
			this.button確定.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.button確定.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button確定.Location = new System.Drawing.Point( 576, 487 );
			this.button確定.Name = "button確定";
			this.button確定.Size = new System.Drawing.Size( 75, 23 );
			this.button確定.TabIndex = 0;
			this.button確定.Text = "確定";
			this.button確定.UseVisualStyleBackColor = true;
			// 
			// button取り消し
			// 
			this.button取り消し.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.button取り消し.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button取り消し.Location = new System.Drawing.Point( 657, 487 );
			this.button取り消し.Name = "button取り消し";
			this.button取り消し.Size = new System.Drawing.Size( 75, 23 );
			this.button取り消し.TabIndex = 1;
			this.button取り消し.Text = "取り消し";
			this.button取り消し.UseVisualStyleBackColor = true;
			// 
			// tabControl設定
			// 
			this.tabControl設定.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tabControl設定.Controls.Add( this.tabPage一般 );
			this.tabControl設定.Controls.Add( this.tabPage曲の管理 );
			this.tabControl設定.Location = new System.Drawing.Point( 12, 12 );
			this.tabControl設定.Name = "tabControl設定";
			this.tabControl設定.SelectedIndex = 0;
			this.tabControl設定.Size = new System.Drawing.Size( 720, 469 );
			this.tabControl設定.TabIndex = 2;
			// 
			// tabPage一般
			// 
			this.tabPage一般.Controls.Add( this.groupBoxHitRange );
			this.tabPage一般.Controls.Add( this.groupBoxその他 );
			this.tabPage一般.Controls.Add( this.groupBoxレーン );
			this.tabPage一般.Controls.Add( this.groupBox画面 );
			this.tabPage一般.Controls.Add( this.groupBoxAutoPlay );
			this.tabPage一般.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage一般.Name = "tabPage一般";
			this.tabPage一般.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage一般.Size = new System.Drawing.Size( 712, 443 );
			this.tabPage一般.TabIndex = 1;
			this.tabPage一般.Text = "一般";
			this.tabPage一般.UseVisualStyleBackColor = true;
			// 
			// groupBoxHitRange
			// 
			this.groupBoxHitRange.Controls.Add( this.labelPoorRange );
			this.groupBoxHitRange.Controls.Add( this.numericUpDownPoorRange );
			this.groupBoxHitRange.Controls.Add( this.labelGoodRange );
			this.groupBoxHitRange.Controls.Add( this.numericUpDownGoodRange );
			this.groupBoxHitRange.Controls.Add( this.labelGreatRange );
			this.groupBoxHitRange.Controls.Add( this.numericUpDownGreatRange );
			this.groupBoxHitRange.Controls.Add( this.labelPerfectRange );
			this.groupBoxHitRange.Controls.Add( this.numericUpDownPerfecrRange );
			this.groupBoxHitRange.Location = new System.Drawing.Point( 168, 178 );
			this.groupBoxHitRange.Name = "groupBoxHitRange";
			this.groupBoxHitRange.Size = new System.Drawing.Size( 156, 124 );
			this.groupBoxHitRange.TabIndex = 2;
			this.groupBoxHitRange.TabStop = false;
			this.groupBoxHitRange.Text = "ヒット範囲（ミリ秒単位）";
			// 
			// labelPoorRange
			// 
			this.labelPoorRange.AutoSize = true;
			this.labelPoorRange.Location = new System.Drawing.Point( 6, 97 );
			this.labelPoorRange.Name = "labelPoorRange";
			this.labelPoorRange.Size = new System.Drawing.Size( 36, 12 );
			this.labelPoorRange.TabIndex = 6;
			this.labelPoorRange.Text = "POOR";
			// 
			// numericUpDownPoorRange
			// 
			this.numericUpDownPoorRange.Location = new System.Drawing.Point( 86, 95 );
			this.numericUpDownPoorRange.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
			this.numericUpDownPoorRange.Minimum = new decimal( new int[] { 200, 0, 0, -2147483648 } );
			this.numericUpDownPoorRange.Name = "numericUpDownPoorRange";
			this.numericUpDownPoorRange.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownPoorRange.TabIndex = 7;
			this.numericUpDownPoorRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownPoorRange.Value = new decimal( new int[] { 5, 0, 0, 65536 } );
			// 
			// labelGoodRange
			// 
			this.labelGoodRange.AutoSize = true;
			this.labelGoodRange.Location = new System.Drawing.Point( 6, 72 );
			this.labelGoodRange.Name = "labelGoodRange";
			this.labelGoodRange.Size = new System.Drawing.Size( 37, 12 );
			this.labelGoodRange.TabIndex = 4;
			this.labelGoodRange.Text = "GOOD";
			// 
			// numericUpDownGoodRange
			// 
			this.numericUpDownGoodRange.Location = new System.Drawing.Point( 86, 70 );
			this.numericUpDownGoodRange.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
			this.numericUpDownGoodRange.Minimum = new decimal( new int[] { 200, 0, 0, -2147483648 } );
			this.numericUpDownGoodRange.Name = "numericUpDownGoodRange";
			this.numericUpDownGoodRange.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownGoodRange.TabIndex = 5;
			this.numericUpDownGoodRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownGoodRange.Value = new decimal( new int[] { 5, 0, 0, 65536 } );
			// 
			// labelGreatRange
			// 
			this.labelGreatRange.AutoSize = true;
			this.labelGreatRange.Location = new System.Drawing.Point( 6, 47 );
			this.labelGreatRange.Name = "labelGreatRange";
			this.labelGreatRange.Size = new System.Drawing.Size( 43, 12 );
			this.labelGreatRange.TabIndex = 2;
			this.labelGreatRange.Text = "GREAT";
			// 
			// numericUpDownGreatRange
			// 
			this.numericUpDownGreatRange.Location = new System.Drawing.Point( 86, 45 );
			this.numericUpDownGreatRange.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
			this.numericUpDownGreatRange.Minimum = new decimal( new int[] { 200, 0, 0, -2147483648 } );
			this.numericUpDownGreatRange.Name = "numericUpDownGreatRange";
			this.numericUpDownGreatRange.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownGreatRange.TabIndex = 3;
			this.numericUpDownGreatRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownGreatRange.Value = new decimal( new int[] { 5, 0, 0, 65536 } );
			// 
			// labelPerfectRange
			// 
			this.labelPerfectRange.AutoSize = true;
			this.labelPerfectRange.Location = new System.Drawing.Point( 6, 22 );
			this.labelPerfectRange.Name = "labelPerfectRange";
			this.labelPerfectRange.Size = new System.Drawing.Size( 56, 12 );
			this.labelPerfectRange.TabIndex = 0;
			this.labelPerfectRange.Text = "PERFECT";
			// 
			// numericUpDownPerfecrRange
			// 
			this.numericUpDownPerfecrRange.Location = new System.Drawing.Point( 86, 20 );
			this.numericUpDownPerfecrRange.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
			this.numericUpDownPerfecrRange.Minimum = new decimal( new int[] { 200, 0, 0, -2147483648 } );
			this.numericUpDownPerfecrRange.Name = "numericUpDownPerfecrRange";
			this.numericUpDownPerfecrRange.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownPerfecrRange.TabIndex = 1;
			this.numericUpDownPerfecrRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownPerfecrRange.Value = new decimal( new int[] { 5, 0, 0, 65536 } );
			// 
			// groupBoxその他
			// 
			this.groupBoxその他.Controls.Add( this.checkBoxHitSound );
			this.groupBoxその他.Controls.Add( this.checkBoxWriteLog );
			this.groupBoxその他.Controls.Add( this.checkBoxBufferInput );
			this.groupBoxその他.Location = new System.Drawing.Point( 471, 6 );
			this.groupBoxその他.Name = "groupBoxその他";
			this.groupBoxその他.Size = new System.Drawing.Size( 151, 86 );
			this.groupBoxその他.TabIndex = 4;
			this.groupBoxその他.TabStop = false;
			this.groupBoxその他.Text = "その他";
			// 
			// checkBoxHitSound
			// 
			this.checkBoxHitSound.AutoSize = true;
			this.checkBoxHitSound.Location = new System.Drawing.Point( 7, 59 );
			this.checkBoxHitSound.Name = "checkBoxHitSound";
			this.checkBoxHitSound.Size = new System.Drawing.Size( 103, 16 );
			this.checkBoxHitSound.TabIndex = 2;
			this.checkBoxHitSound.Text = "仮想ドラムを使う";
			this.checkBoxHitSound.UseVisualStyleBackColor = true;
			this.checkBoxHitSound.CheckedChanged += new System.EventHandler( this.checkBoxHitSound_CheckedChanged );
			// 
			// checkBoxWriteLog
			// 
			this.checkBoxWriteLog.AutoSize = true;
			this.checkBoxWriteLog.Location = new System.Drawing.Point( 7, 37 );
			this.checkBoxWriteLog.Name = "checkBoxWriteLog";
			this.checkBoxWriteLog.Size = new System.Drawing.Size( 128, 16 );
			this.checkBoxWriteLog.TabIndex = 1;
			this.checkBoxWriteLog.Text = "ログファイルを出力する";
			this.checkBoxWriteLog.UseVisualStyleBackColor = true;
			// 
			// checkBoxBufferInput
			// 
			this.checkBoxBufferInput.AutoSize = true;
			this.checkBoxBufferInput.Location = new System.Drawing.Point( 7, 16 );
			this.checkBoxBufferInput.Name = "checkBoxBufferInput";
			this.checkBoxBufferInput.Size = new System.Drawing.Size( 108, 16 );
			this.checkBoxBufferInput.TabIndex = 0;
			this.checkBoxBufferInput.Text = "バッファ入力を使う";
			this.checkBoxBufferInput.UseVisualStyleBackColor = true;
			// 
			// groupBoxレーン
			// 
			this.groupBoxレーン.Controls.Add( this.groupBoxLeftSplash );
			this.groupBoxレーン.Controls.Add( this.groupBoxLeftRide );
			this.groupBoxレーン.Controls.Add( this.groupBoxLeftChina );
			this.groupBoxレーン.Location = new System.Drawing.Point( 330, 6 );
			this.groupBoxレーン.Name = "groupBoxレーン";
			this.groupBoxレーン.Size = new System.Drawing.Size( 135, 144 );
			this.groupBoxレーン.TabIndex = 3;
			this.groupBoxレーン.TabStop = false;
			this.groupBoxレーン.Text = "レーン";
			// 
			// groupBoxLeftSplash
			// 
			this.groupBoxLeftSplash.Controls.Add( this.radioButtonLeftSplash_Right );
			this.groupBoxLeftSplash.Controls.Add( this.radioButtonLeftSplash_Left );
			this.groupBoxLeftSplash.Location = new System.Drawing.Point( 6, 101 );
			this.groupBoxLeftSplash.Name = "groupBoxLeftSplash";
			this.groupBoxLeftSplash.Size = new System.Drawing.Size( 120, 36 );
			this.groupBoxLeftSplash.TabIndex = 2;
			this.groupBoxLeftSplash.TabStop = false;
			this.groupBoxLeftSplash.Text = "スプラッシュシンバル";
			// 
			// radioButtonLeftSplash_Right
			// 
			this.radioButtonLeftSplash_Right.AutoSize = true;
			this.radioButtonLeftSplash_Right.Location = new System.Drawing.Point( 58, 14 );
			this.radioButtonLeftSplash_Right.Name = "radioButtonLeftSplash_Right";
			this.radioButtonLeftSplash_Right.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftSplash_Right.TabIndex = 1;
			this.radioButtonLeftSplash_Right.TabStop = true;
			this.radioButtonLeftSplash_Right.Text = "右";
			this.radioButtonLeftSplash_Right.UseVisualStyleBackColor = true;
			// 
			// radioButtonLeftSplash_Left
			// 
			this.radioButtonLeftSplash_Left.AutoSize = true;
			this.radioButtonLeftSplash_Left.Location = new System.Drawing.Point( 7, 14 );
			this.radioButtonLeftSplash_Left.Name = "radioButtonLeftSplash_Left";
			this.radioButtonLeftSplash_Left.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftSplash_Left.TabIndex = 0;
			this.radioButtonLeftSplash_Left.TabStop = true;
			this.radioButtonLeftSplash_Left.Text = "左";
			this.radioButtonLeftSplash_Left.UseVisualStyleBackColor = true;
			// 
			// groupBoxLeftRide
			// 
			this.groupBoxLeftRide.Controls.Add( this.radioButtonLeftRide_Right );
			this.groupBoxLeftRide.Controls.Add( this.radioButtonLeftRide_Left );
			this.groupBoxLeftRide.Location = new System.Drawing.Point( 6, 59 );
			this.groupBoxLeftRide.Name = "groupBoxLeftRide";
			this.groupBoxLeftRide.Size = new System.Drawing.Size( 120, 36 );
			this.groupBoxLeftRide.TabIndex = 1;
			this.groupBoxLeftRide.TabStop = false;
			this.groupBoxLeftRide.Text = "ライドシンバル";
			// 
			// radioButtonLeftRide_Right
			// 
			this.radioButtonLeftRide_Right.AutoSize = true;
			this.radioButtonLeftRide_Right.Location = new System.Drawing.Point( 58, 14 );
			this.radioButtonLeftRide_Right.Name = "radioButtonLeftRide_Right";
			this.radioButtonLeftRide_Right.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftRide_Right.TabIndex = 1;
			this.radioButtonLeftRide_Right.TabStop = true;
			this.radioButtonLeftRide_Right.Text = "右";
			this.radioButtonLeftRide_Right.UseVisualStyleBackColor = true;
			// 
			// radioButtonLeftRide_Left
			// 
			this.radioButtonLeftRide_Left.AutoSize = true;
			this.radioButtonLeftRide_Left.Location = new System.Drawing.Point( 7, 14 );
			this.radioButtonLeftRide_Left.Name = "radioButtonLeftRide_Left";
			this.radioButtonLeftRide_Left.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftRide_Left.TabIndex = 0;
			this.radioButtonLeftRide_Left.TabStop = true;
			this.radioButtonLeftRide_Left.Text = "左";
			this.radioButtonLeftRide_Left.UseVisualStyleBackColor = true;
			// 
			// groupBoxLeftChina
			// 
			this.groupBoxLeftChina.Controls.Add( this.radioButtonLeftChina_Right );
			this.groupBoxLeftChina.Controls.Add( this.radioButtonLeftChina_Left );
			this.groupBoxLeftChina.Location = new System.Drawing.Point( 6, 17 );
			this.groupBoxLeftChina.Name = "groupBoxLeftChina";
			this.groupBoxLeftChina.Size = new System.Drawing.Size( 120, 36 );
			this.groupBoxLeftChina.TabIndex = 0;
			this.groupBoxLeftChina.TabStop = false;
			this.groupBoxLeftChina.Text = "チャイナシンバル";
			// 
			// radioButtonLeftChina_Right
			// 
			this.radioButtonLeftChina_Right.AutoSize = true;
			this.radioButtonLeftChina_Right.Location = new System.Drawing.Point( 58, 14 );
			this.radioButtonLeftChina_Right.Name = "radioButtonLeftChina_Right";
			this.radioButtonLeftChina_Right.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftChina_Right.TabIndex = 1;
			this.radioButtonLeftChina_Right.TabStop = true;
			this.radioButtonLeftChina_Right.Text = "右";
			this.radioButtonLeftChina_Right.UseVisualStyleBackColor = true;
			// 
			// radioButtonLeftChina_Left
			// 
			this.radioButtonLeftChina_Left.AutoSize = true;
			this.radioButtonLeftChina_Left.Location = new System.Drawing.Point( 7, 14 );
			this.radioButtonLeftChina_Left.Name = "radioButtonLeftChina_Left";
			this.radioButtonLeftChina_Left.Size = new System.Drawing.Size( 35, 16 );
			this.radioButtonLeftChina_Left.TabIndex = 0;
			this.radioButtonLeftChina_Left.TabStop = true;
			this.radioButtonLeftChina_Left.Text = "左";
			this.radioButtonLeftChina_Left.UseVisualStyleBackColor = true;
			// 
			// groupBox画面
			// 
			this.groupBox画面.Controls.Add( this.checkBoxVSyncWait );
			this.groupBox画面.Controls.Add( this.groupBoxモード );
			this.groupBox画面.Controls.Add( this.labelVirtualHitBarDistance );
			this.groupBox画面.Controls.Add( this.numericUpDownVirtualHitBarDistance );
			this.groupBox画面.Controls.Add( this.labelSpeed );
			this.groupBox画面.Controls.Add( this.numericUpDownSpeed );
			this.groupBox画面.Location = new System.Drawing.Point( 168, 6 );
			this.groupBox画面.Name = "groupBox画面";
			this.groupBox画面.Size = new System.Drawing.Size( 156, 166 );
			this.groupBox画面.TabIndex = 1;
			this.groupBox画面.TabStop = false;
			this.groupBox画面.Text = "画面";
			// 
			// checkBoxVSyncWait
			// 
			this.checkBoxVSyncWait.AutoSize = true;
			this.checkBoxVSyncWait.Location = new System.Drawing.Point( 6, 135 );
			this.checkBoxVSyncWait.Name = "checkBoxVSyncWait";
			this.checkBoxVSyncWait.Size = new System.Drawing.Size( 136, 16 );
			this.checkBoxVSyncWait.TabIndex = 5;
			this.checkBoxVSyncWait.Text = "垂直帰線中に描画する";
			this.checkBoxVSyncWait.UseVisualStyleBackColor = true;
			// 
			// groupBoxモード
			// 
			this.groupBoxモード.Controls.Add( this.radioButtonウィンドウモード );
			this.groupBoxモード.Controls.Add( this.radioButton全画面モード );
			this.groupBoxモード.Location = new System.Drawing.Point( 6, 16 );
			this.groupBoxモード.Name = "groupBoxモード";
			this.groupBoxモード.Size = new System.Drawing.Size( 144, 63 );
			this.groupBoxモード.TabIndex = 0;
			this.groupBoxモード.TabStop = false;
			this.groupBoxモード.Text = "モード";
			// 
			// radioButtonウィンドウモード
			// 
			this.radioButtonウィンドウモード.AutoSize = true;
			this.radioButtonウィンドウモード.Location = new System.Drawing.Point( 6, 18 );
			this.radioButtonウィンドウモード.Name = "radioButtonウィンドウモード";
			this.radioButtonウィンドウモード.Size = new System.Drawing.Size( 94, 16 );
			this.radioButtonウィンドウモード.TabIndex = 0;
			this.radioButtonウィンドウモード.TabStop = true;
			this.radioButtonウィンドウモード.Text = "ウィンドウモード";
			this.radioButtonウィンドウモード.UseVisualStyleBackColor = true;
			// 
			// radioButton全画面モード
			// 
			this.radioButton全画面モード.AutoSize = true;
			this.radioButton全画面モード.Location = new System.Drawing.Point( 6, 40 );
			this.radioButton全画面モード.Name = "radioButton全画面モード";
			this.radioButton全画面モード.Size = new System.Drawing.Size( 87, 16 );
			this.radioButton全画面モード.TabIndex = 1;
			this.radioButton全画面モード.TabStop = true;
			this.radioButton全画面モード.Text = "全画面モード";
			this.radioButton全画面モード.UseVisualStyleBackColor = true;
			// 
			// labelVirtualHitBarDistance
			// 
			this.labelVirtualHitBarDistance.AutoSize = true;
			this.labelVirtualHitBarDistance.Location = new System.Drawing.Point( 6, 112 );
			this.labelVirtualHitBarDistance.Name = "labelVirtualHitBarDistance";
			this.labelVirtualHitBarDistance.Size = new System.Drawing.Size( 76, 12 );
			this.labelVirtualHitBarDistance.TabIndex = 3;
			this.labelVirtualHitBarDistance.Text = "ヒット位置補正";
			// 
			// numericUpDownVirtualHitBarDistance
			// 
			this.numericUpDownVirtualHitBarDistance.Location = new System.Drawing.Point( 86, 110 );
			this.numericUpDownVirtualHitBarDistance.Minimum = new decimal( new int[] { 100, 0, 0, -2147483648 } );
			this.numericUpDownVirtualHitBarDistance.Name = "numericUpDownVirtualHitBarDistance";
			this.numericUpDownVirtualHitBarDistance.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownVirtualHitBarDistance.TabIndex = 4;
			this.numericUpDownVirtualHitBarDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelSpeed
			// 
			this.labelSpeed.AutoSize = true;
			this.labelSpeed.Location = new System.Drawing.Point( 6, 87 );
			this.labelSpeed.Name = "labelSpeed";
			this.labelSpeed.Size = new System.Drawing.Size( 53, 12 );
			this.labelSpeed.TabIndex = 1;
			this.labelSpeed.Text = "譜面速度";
			// 
			// numericUpDownSpeed
			// 
			this.numericUpDownSpeed.DecimalPlaces = 1;
			this.numericUpDownSpeed.Increment = new decimal( new int[] { 5, 0, 0, 65536 } );
			this.numericUpDownSpeed.Location = new System.Drawing.Point( 86, 85 );
			this.numericUpDownSpeed.Minimum = new decimal( new int[] { 5, 0, 0, 65536 } );
			this.numericUpDownSpeed.Name = "numericUpDownSpeed";
			this.numericUpDownSpeed.Size = new System.Drawing.Size( 64, 19 );
			this.numericUpDownSpeed.TabIndex = 2;
			this.numericUpDownSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownSpeed.Value = new decimal( new int[] { 5, 0, 0, 65536 } );
			// 
			// groupBoxAutoPlay
			// 
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxRightCymbal );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxBass );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxTom3 );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxTom2 );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxTom1 );
			this.groupBoxAutoPlay.Controls.Add( this.checkBox一括切替え );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxSnare );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxHiHat );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxFootPedal );
			this.groupBoxAutoPlay.Controls.Add( this.checkBoxLeftCymbal );
			this.groupBoxAutoPlay.Location = new System.Drawing.Point( 6, 6 );
			this.groupBoxAutoPlay.Name = "groupBoxAutoPlay";
			this.groupBoxAutoPlay.Size = new System.Drawing.Size( 156, 246 );
			this.groupBoxAutoPlay.TabIndex = 0;
			this.groupBoxAutoPlay.TabStop = false;
			this.groupBoxAutoPlay.Text = "自動演奏";
			// 
			// checkBoxRightCymbal
			// 
			this.checkBoxRightCymbal.AutoSize = true;
			this.checkBoxRightCymbal.Location = new System.Drawing.Point( 22, 216 );
			this.checkBoxRightCymbal.Name = "checkBoxRightCymbal";
			this.checkBoxRightCymbal.Size = new System.Drawing.Size( 75, 16 );
			this.checkBoxRightCymbal.TabIndex = 9;
			this.checkBoxRightCymbal.Text = "右シンバル";
			this.checkBoxRightCymbal.UseVisualStyleBackColor = true;
			this.checkBoxRightCymbal.CheckedChanged += new System.EventHandler( this.checkBoxRightCymbal_CheckedChanged );
			// 
			// checkBoxBass
			// 
			this.checkBoxBass.AutoSize = true;
			this.checkBoxBass.Location = new System.Drawing.Point( 22, 150 );
			this.checkBoxBass.Name = "checkBoxBass";
			this.checkBoxBass.Size = new System.Drawing.Size( 70, 16 );
			this.checkBoxBass.TabIndex = 6;
			this.checkBoxBass.Text = "バスドラム";
			this.checkBoxBass.UseVisualStyleBackColor = true;
			this.checkBoxBass.CheckedChanged += new System.EventHandler( this.checkBoxBass_CheckedChanged );
			// 
			// checkBoxTom3
			// 
			this.checkBoxTom3.AutoSize = true;
			this.checkBoxTom3.Location = new System.Drawing.Point( 22, 194 );
			this.checkBoxTom3.Name = "checkBoxTom3";
			this.checkBoxTom3.Size = new System.Drawing.Size( 104, 16 );
			this.checkBoxTom3.TabIndex = 8;
			this.checkBoxTom3.Text = "タム3（フロアタム）";
			this.checkBoxTom3.UseVisualStyleBackColor = true;
			this.checkBoxTom3.CheckedChanged += new System.EventHandler( this.checkBoxTom3_CheckedChanged );
			// 
			// checkBoxTom2
			// 
			this.checkBoxTom2.AutoSize = true;
			this.checkBoxTom2.Location = new System.Drawing.Point( 22, 172 );
			this.checkBoxTom2.Name = "checkBoxTom2";
			this.checkBoxTom2.Size = new System.Drawing.Size( 97, 16 );
			this.checkBoxTom2.TabIndex = 7;
			this.checkBoxTom2.Text = "タム2（ロータム）";
			this.checkBoxTom2.UseVisualStyleBackColor = true;
			this.checkBoxTom2.CheckedChanged += new System.EventHandler( this.checkBoxTom2_CheckedChanged );
			// 
			// checkBoxTom1
			// 
			this.checkBoxTom1.AutoSize = true;
			this.checkBoxTom1.Location = new System.Drawing.Point( 22, 128 );
			this.checkBoxTom1.Name = "checkBoxTom1";
			this.checkBoxTom1.Size = new System.Drawing.Size( 99, 16 );
			this.checkBoxTom1.TabIndex = 5;
			this.checkBoxTom1.Text = "タム１（ハイタム）";
			this.checkBoxTom1.UseVisualStyleBackColor = true;
			this.checkBoxTom1.CheckedChanged += new System.EventHandler( this.checkBoxTom1_CheckedChanged );
			// 
			// checkBox一括切替え
			// 
			this.checkBox一括切替え.AutoSize = true;
			this.checkBox一括切替え.Location = new System.Drawing.Point( 6, 18 );
			this.checkBox一括切替え.Name = "checkBox一括切替え";
			this.checkBox一括切替え.Size = new System.Drawing.Size( 81, 16 );
			this.checkBox一括切替え.TabIndex = 0;
			this.checkBox一括切替え.Text = "一括切替え";
			this.checkBox一括切替え.UseVisualStyleBackColor = true;
			this.checkBox一括切替え.CheckedChanged += new System.EventHandler( this.checkBox一括切替え_CheckedChanged );
			// 
			// checkBoxSnare
			// 
			this.checkBoxSnare.AutoSize = true;
			this.checkBoxSnare.Location = new System.Drawing.Point( 22, 106 );
			this.checkBoxSnare.Name = "checkBoxSnare";
			this.checkBoxSnare.Size = new System.Drawing.Size( 52, 16 );
			this.checkBoxSnare.TabIndex = 4;
			this.checkBoxSnare.Text = "スネア";
			this.checkBoxSnare.UseVisualStyleBackColor = true;
			this.checkBoxSnare.CheckedChanged += new System.EventHandler( this.checkBoxSnare_CheckedChanged );
			// 
			// checkBoxHiHat
			// 
			this.checkBoxHiHat.AutoSize = true;
			this.checkBoxHiHat.Location = new System.Drawing.Point( 22, 84 );
			this.checkBoxHiHat.Name = "checkBoxHiHat";
			this.checkBoxHiHat.Size = new System.Drawing.Size( 68, 16 );
			this.checkBoxHiHat.TabIndex = 3;
			this.checkBoxHiHat.Text = "ハイハット";
			this.checkBoxHiHat.UseVisualStyleBackColor = true;
			this.checkBoxHiHat.CheckedChanged += new System.EventHandler( this.checkBoxHiHat_CheckedChanged );
			// 
			// checkBoxFootPedal
			// 
			this.checkBoxFootPedal.AutoSize = true;
			this.checkBoxFootPedal.Location = new System.Drawing.Point( 22, 62 );
			this.checkBoxFootPedal.Name = "checkBoxFootPedal";
			this.checkBoxFootPedal.Size = new System.Drawing.Size( 76, 16 );
			this.checkBoxFootPedal.TabIndex = 2;
			this.checkBoxFootPedal.Text = "フットペダル";
			this.checkBoxFootPedal.UseVisualStyleBackColor = true;
			this.checkBoxFootPedal.CheckedChanged += new System.EventHandler( this.checkBoxFootPedal_CheckedChanged );
			// 
			// checkBoxLeftCymbal
			// 
			this.checkBoxLeftCymbal.AutoSize = true;
			this.checkBoxLeftCymbal.Location = new System.Drawing.Point( 22, 40 );
			this.checkBoxLeftCymbal.Name = "checkBoxLeftCymbal";
			this.checkBoxLeftCymbal.Size = new System.Drawing.Size( 75, 16 );
			this.checkBoxLeftCymbal.TabIndex = 1;
			this.checkBoxLeftCymbal.Text = "左シンバル";
			this.checkBoxLeftCymbal.UseVisualStyleBackColor = true;
			this.checkBoxLeftCymbal.CheckedChanged += new System.EventHandler( this.checkBoxLeftCymbal_CheckedChanged );
			// 
			// tabPage曲の管理
			// 
			this.tabPage曲の管理.Controls.Add( this.button選択項目をBOXから出す );
			this.tabPage曲の管理.Controls.Add( this.button選択項目をBOXに入れる );
			this.tabPage曲の管理.Controls.Add( this.buttonフォルダ内指定して曲を追加 );
			this.tabPage曲の管理.Controls.Add( this.button曲を追加 );
			this.tabPage曲の管理.Controls.Add( this.buttonBOXを作成 );
			this.tabPage曲の管理.Controls.Add( this.buttonSongList下へ );
			this.tabPage曲の管理.Controls.Add( this.buttonSongList上へ );
			this.tabPage曲の管理.Controls.Add( this.button選択項目をリストから除去 );
			this.tabPage曲の管理.Controls.Add( this.buttonSongListファイルを追加 );
			this.tabPage曲の管理.Controls.Add( this.label曲の一覧 );
			this.tabPage曲の管理.Controls.Add( this.treeView曲ツリー );
			this.tabPage曲の管理.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage曲の管理.Name = "tabPage曲の管理";
			this.tabPage曲の管理.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage曲の管理.Size = new System.Drawing.Size( 712, 443 );
			this.tabPage曲の管理.TabIndex = 0;
			this.tabPage曲の管理.Text = "曲の管理";
			this.tabPage曲の管理.UseVisualStyleBackColor = true;
			// 
			// button選択項目をBOXから出す
			// 
			this.button選択項目をBOXから出す.Enabled = false;
			this.button選択項目をBOXから出す.Location = new System.Drawing.Point( 543, 263 );
			this.button選択項目をBOXから出す.Name = "button選択項目をBOXから出す";
			this.button選択項目をBOXから出す.Size = new System.Drawing.Size( 163, 23 );
			this.button選択項目をBOXから出す.TabIndex = 10;
			this.button選択項目をBOXから出す.Text = "選択項目をBOXから出す";
			this.button選択項目をBOXから出す.UseVisualStyleBackColor = true;
			this.button選択項目をBOXから出す.Click += new System.EventHandler( this.button選択項目をBOXから出す_Click );
			// 
			// button選択項目をBOXに入れる
			// 
			this.button選択項目をBOXに入れる.Enabled = false;
			this.button選択項目をBOXに入れる.Location = new System.Drawing.Point( 544, 234 );
			this.button選択項目をBOXに入れる.Name = "button選択項目をBOXに入れる";
			this.button選択項目をBOXに入れる.Size = new System.Drawing.Size( 161, 23 );
			this.button選択項目をBOXに入れる.TabIndex = 9;
			this.button選択項目をBOXに入れる.Text = "選択項目をBOXに入れる";
			this.button選択項目をBOXに入れる.UseVisualStyleBackColor = true;
			this.button選択項目をBOXに入れる.Click += new System.EventHandler( this.button選択項目をBOXに入れる_Click );
			// 
			// buttonフォルダ内指定して曲を追加
			// 
			this.buttonフォルダ内指定して曲を追加.Enabled = false;
			this.buttonフォルダ内指定して曲を追加.Location = new System.Drawing.Point( 544, 76 );
			this.buttonフォルダ内指定して曲を追加.Name = "buttonフォルダ内指定して曲を追加";
			this.buttonフォルダ内指定して曲を追加.Size = new System.Drawing.Size( 162, 23 );
			this.buttonフォルダ内指定して曲を追加.TabIndex = 4;
			this.buttonフォルダ内指定して曲を追加.Text = "フォルダを指定して曲を追加";
			this.buttonフォルダ内指定して曲を追加.UseVisualStyleBackColor = true;
			this.buttonフォルダ内指定して曲を追加.Click += new System.EventHandler( this.buttonフォルダ内指定して曲を追加_Click );
			// 
			// button曲を追加
			// 
			this.button曲を追加.Location = new System.Drawing.Point( 544, 47 );
			this.button曲を追加.Name = "button曲を追加";
			this.button曲を追加.Size = new System.Drawing.Size( 162, 23 );
			this.button曲を追加.TabIndex = 3;
			this.button曲を追加.Text = "曲を追加";
			this.button曲を追加.UseVisualStyleBackColor = true;
			this.button曲を追加.Click += new System.EventHandler( this.button曲を追加_Click );
			// 
			// buttonBOXを作成
			// 
			this.buttonBOXを作成.Location = new System.Drawing.Point( 544, 205 );
			this.buttonBOXを作成.Name = "buttonBOXを作成";
			this.buttonBOXを作成.Size = new System.Drawing.Size( 162, 23 );
			this.buttonBOXを作成.TabIndex = 8;
			this.buttonBOXを作成.Text = "BOXを作成";
			this.buttonBOXを作成.UseVisualStyleBackColor = true;
			this.buttonBOXを作成.Click += new System.EventHandler( this.buttonBOXを作成_Click );
			// 
			// buttonSongList下へ
			// 
			this.buttonSongList下へ.Enabled = false;
			this.buttonSongList下へ.Location = new System.Drawing.Point( 630, 117 );
			this.buttonSongList下へ.Name = "buttonSongList下へ";
			this.buttonSongList下へ.Size = new System.Drawing.Size( 75, 23 );
			this.buttonSongList下へ.TabIndex = 6;
			this.buttonSongList下へ.Text = "下へ";
			this.buttonSongList下へ.UseVisualStyleBackColor = true;
			this.buttonSongList下へ.Click += new System.EventHandler( this.buttonSongList下へ_Click );
			// 
			// buttonSongList上へ
			// 
			this.buttonSongList上へ.Enabled = false;
			this.buttonSongList上へ.Location = new System.Drawing.Point( 543, 117 );
			this.buttonSongList上へ.Name = "buttonSongList上へ";
			this.buttonSongList上へ.Size = new System.Drawing.Size( 81, 23 );
			this.buttonSongList上へ.TabIndex = 5;
			this.buttonSongList上へ.Text = "上へ";
			this.buttonSongList上へ.UseVisualStyleBackColor = true;
			this.buttonSongList上へ.Click += new System.EventHandler( this.buttonSongList上へ_Click );
			// 
			// button選択項目をリストから除去
			// 
			this.button選択項目をリストから除去.Enabled = false;
			this.button選択項目をリストから除去.Location = new System.Drawing.Point( 544, 160 );
			this.button選択項目をリストから除去.Name = "button選択項目をリストから除去";
			this.button選択項目をリストから除去.Size = new System.Drawing.Size( 162, 23 );
			this.button選択項目をリストから除去.TabIndex = 7;
			this.button選択項目をリストから除去.Text = "選択項目をリストから除去";
			this.button選択項目をリストから除去.UseVisualStyleBackColor = true;
			this.button選択項目をリストから除去.Click += new System.EventHandler( this.button選択項目をリストから除去_Click );
			// 
			// buttonSongListファイルを追加
			// 
			this.buttonSongListファイルを追加.Location = new System.Drawing.Point( 544, 18 );
			this.buttonSongListファイルを追加.Name = "buttonSongListファイルを追加";
			this.buttonSongListファイルを追加.Size = new System.Drawing.Size( 162, 23 );
			this.buttonSongListファイルを追加.TabIndex = 2;
			this.buttonSongListファイルを追加.Text = "SongListファイルを追加";
			this.buttonSongListファイルを追加.UseVisualStyleBackColor = true;
			this.buttonSongListファイルを追加.Click += new System.EventHandler( this.buttonSongListファイルを追加_Click );
			// 
			// label曲の一覧
			// 
			this.label曲の一覧.AutoSize = true;
			this.label曲の一覧.Location = new System.Drawing.Point( 6, 3 );
			this.label曲の一覧.Name = "label曲の一覧";
			this.label曲の一覧.Size = new System.Drawing.Size( 51, 12 );
			this.label曲の一覧.TabIndex = 0;
			this.label曲の一覧.Text = "曲の一覧";
			// 
			// treeView曲ツリー
			// 
			this.treeView曲ツリー.AllowDrop = true;
			this.treeView曲ツリー.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.treeView曲ツリー.HideSelection = false;
			this.treeView曲ツリー.Location = new System.Drawing.Point( 6, 18 );
			this.treeView曲ツリー.Name = "treeView曲ツリー";
			this.treeView曲ツリー.Size = new System.Drawing.Size( 531, 419 );
			this.treeView曲ツリー.TabIndex = 1;
			this.treeView曲ツリー.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler( this.treeView曲ツリー_AfterCollapse );
			this.treeView曲ツリー.AfterExpand += new System.Windows.Forms.TreeViewEventHandler( this.treeView曲ツリー_AfterExpand );
			this.treeView曲ツリー.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView曲ツリー_AfterSelect );
			this.treeView曲ツリー.DragDrop += new System.Windows.Forms.DragEventHandler( this.treeView曲ツリー_DragDrop );
			this.treeView曲ツリー.DragEnter += new System.Windows.Forms.DragEventHandler( this.treeView曲ツリー_DragEnter );
			this.treeView曲ツリー.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.treeView曲ツリー_MouseDoubleClick );
			// 
			// imageListノードアイコン
			// 
			this.imageListノードアイコン.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageListノードアイコン.ImageStream" ) ) );
			this.imageListノードアイコン.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListノードアイコン.Images.SetKeyName( 0, "music_cd_blue_note.png" );
			this.imageListノードアイコン.Images.SetKeyName( 1, "folder_modernist_type_music.png" );
			this.imageListノードアイコン.Images.SetKeyName( 2, "folder_modernist_opened.png" );
			this.imageListノードアイコン.Images.SetKeyName( 3, "folder_classic_type_music.png" );
			this.imageListノードアイコン.Images.SetKeyName( 4, "folder_classic_opened.png" );
			// 
			// C設定ウィンドウ
			// 
			this.AcceptButton = this.button確定;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button取り消し;
			this.ClientSize = new System.Drawing.Size( 744, 522 );
			this.Controls.Add( this.tabControl設定 );
			this.Controls.Add( this.button確定 );
			this.Controls.Add( this.button取り消し );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "C設定ウィンドウ";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "設定";
			this.TopMost = true;
			this.tabControl設定.ResumeLayout( false );
			this.tabPage一般.ResumeLayout( false );
			this.groupBoxHitRange.ResumeLayout( false );
			this.groupBoxHitRange.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownPoorRange ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownGoodRange ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownGreatRange ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownPerfecrRange ) ).EndInit();
			this.groupBoxその他.ResumeLayout( false );
			this.groupBoxその他.PerformLayout();
			this.groupBoxレーン.ResumeLayout( false );
			this.groupBoxLeftSplash.ResumeLayout( false );
			this.groupBoxLeftSplash.PerformLayout();
			this.groupBoxLeftRide.ResumeLayout( false );
			this.groupBoxLeftRide.PerformLayout();
			this.groupBoxLeftChina.ResumeLayout( false );
			this.groupBoxLeftChina.PerformLayout();
			this.groupBox画面.ResumeLayout( false );
			this.groupBox画面.PerformLayout();
			this.groupBoxモード.ResumeLayout( false );
			this.groupBoxモード.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownVirtualHitBarDistance ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownSpeed ) ).EndInit();
			this.groupBoxAutoPlay.ResumeLayout( false );
			this.groupBoxAutoPlay.PerformLayout();
			this.tabPage曲の管理.ResumeLayout( false );
			this.tabPage曲の管理.PerformLayout();
			this.ResumeLayout( false );
		}


		/// <summary>
		/// 設定ウィンドウの初期化ならびに実行。
		/// </summary>
		public void tメイン処理()
		{
			// まず、必要な変数の初期化

			FDK.C共通.LogBlock( "設定ウィンドウの初期化", () => 
			{
				// Each Checked assignment below fires its CheckedChanged handler, so loading can
				// already force the virtual-drum box on. HitSound is loaded last and decides;
				// unchecking it while all nine parts are on shows the forced-ON message and checks
				// it again.
				FDK.C共通.LogBlock( "一般 タブの初期化", () => 
				{
					// Done first because if the master box changed later, its handler would
					// overwrite all nine part boxes just loaded from Config.
					this.checkBox一括切替え.Checked = false;		// 一括切替えは必ず OFF にしておく。
					this.checkBoxLeftCymbal.Checked = Global.Misc.Config.AutoPlayLeftCymbal;
					this.checkBoxFootPedal.Checked = Global.Misc.Config.AutoPlayFootPedal;
					this.checkBoxHiHat.Checked = Global.Misc.Config.AutoPlayHiHat;
					this.checkBoxSnare.Checked = Global.Misc.Config.AutoPlaySnare;
					this.checkBoxTom1.Checked = Global.Misc.Config.AutoPlayTom1;
					this.checkBoxBass.Checked = Global.Misc.Config.AutoPlayBass;
					this.checkBoxTom2.Checked = Global.Misc.Config.AutoPlayTom2;
					this.checkBoxTom3.Checked = Global.Misc.Config.AutoPlayTom3;
					this.checkBoxRightCymbal.Checked = Global.Misc.Config.AutoPlayRightCymbal;
					// Both radio buttons are set from the one flag, so the pair always shows
					// exactly the stored mode.
					this.radioButtonウィンドウモード.Checked = Global.Misc.Config.Windowed;
					this.radioButton全画面モード.Checked = !Global.Misc.Config.Windowed;
					this.numericUpDownSpeed.Value = (decimal) Global.Misc.Config.Speed;
					// The spinner shows the offset of VirtualHitBarDistance from HitBarDistance,
					// not the absolute value; the confirm step adds HitBarDistance back on save.
					// Example: HitBarDistance 80 and VirtualHitBarDistance 95 show as 15. The offset
					// must lie within the spinner's range of -100 to 100 or setting Value throws.
					this.numericUpDownVirtualHitBarDistance.Value = Global.Misc.Config.VirtualHitBarDistance - Global.Misc.Config.HitBarDistance;
					this.checkBoxVSyncWait.Checked = Global.Misc.Config.VSyncWait;
					// Each hit range must lie within its spinner's Minimum and Maximum, otherwise
					// assigning Value throws.
					this.numericUpDownPerfecrRange.Value = Global.Misc.Config.PerfectRange;
					this.numericUpDownGreatRange.Value = Global.Misc.Config.GreatRange;
					this.numericUpDownGoodRange.Value = Global.Misc.Config.GoodRange;
					this.numericUpDownPoorRange.Value = Global.Misc.Config.PoorRange;
					// A checked Left button means that cymbal's lane is on the left; the Right
					// button always gets the opposite value.
					this.radioButtonLeftChina_Left.Checked = Global.Misc.Config.LeftChina;
					this.radioButtonLeftChina_Right.Checked = !Global.Misc.Config.LeftChina;
					this.radioButtonLeftRide_Left.Checked = Global.Misc.Config.LeftRide;
					this.radioButtonLeftRide_Right.Checked = !Global.Misc.Config.LeftRide;
					this.radioButtonLeftSplash_Left.Checked = Global.Misc.Config.LeftSplash;
					this.radioButtonLeftSplash_Right.Checked = !Global.Misc.Config.LeftSplash;
					this.checkBoxBufferInput.Checked = Global.Misc.Config.BufferedInput;
					this.checkBoxWriteLog.Checked = Global.Misc.Config.WriteLog;
					this.checkBoxHitSound.Checked = Global.Misc.Config.HitSound;
				} );

				FDK.C共通.LogBlock( "曲の管理 タブの初期化", () =>
				{
					FDK.C共通.LogBlock( "すべてのSongListについてツリーと対応表に追加", () =>
					{
						// A fresh table is made on every run, so nodes from an earlier showing of
						// the dialog do not linger in it.
						this.dicノードSong対応表 = new Dictionary<TreeNode, SongNode>();
						treeView曲ツリー.Nodes.Clear();
						foreach ( var strSongListファイル名 in Global.Misc.Config.SongListFiles )
						{
							// Entries may carry path macros; expanding them gives a real file
							// path, and the add method reverses it again for the node's caption.
							this.tSongListファイルを追加する( Global.Folder.tファイルパスのマクロを展開する( strSongListファイル名 ) );
						}
					} );
					
					FDK.C共通.LogBlock( "関連GUIの初期化", () =>
					{
						// Runs once after all lists have loaded, so the button states match the
						// filled tree.
						this.tGUIのEnableを設定する();
					} );
				} );
			} );

			// Captured before the dialog because the OK path overwrites Config; comparing against
			// these values later decides whether the Direct3D device must be rebuilt.
			int n設定前_Windowed = Global.Misc.Config.Windowed ? 1 : 0;
			int n設定前_VSyncWait = Global.Misc.Config.VSyncWait ? 1 : 0;
			

			// 次に、ウィンドウを表示して、入力イベントの処理ループに入る。

			FDK.C共通.LogBlock("設定ウィンドウの表示と入力処理タイマスレッドの実行", () =>
			{
				// The input manager is bound to this form's handle, which forces the handle to
				// exist before ShowDialog; both the manager and the timer are disposed when the
				// dialog closes.
				using (Global.Input.Input管理 = new CInput管理(this.Handle))
				using (Timer = new System.Windows.Forms.Timer())
				{
					// A WinForms timer ticks on the UI thread through the modal dialog's message
					// loop, so this handler can touch controls directly.
					Timer.Tick += ((object sender, EventArgs e) =>
					{
						Global.Input.t入力のポーリングとキー入力イベントへの変換(true, true);

						// ダイアログ内でのキー入力については、まだ CInput管理 を利用できないので、
						// こっちで独自にキーと操作を結びつける。

						foreach (CInputEvent inputevent in Global.Input.KeyAssign.list入力イベント)
						{
							// 押されていないイベントは無視

							if (!(inputevent.b押された))
								continue;

							// 入力イベントに対応する演奏ドラム、ドラムチップ種別を取得する。

							E演奏レーン lane;
							Eチップ e打つドラムチップ;
							Global.Input.KeyAssign.t入力イベントに対応する演奏レーンとチップを取得する(inputevent, out lane, out e打つドラムチップ);

							// Inputs that map to no drum chip are skipped.
							if (e打つドラムチップ == Eチップ.Unknown)
								continue;

							// Drum pads stand in for keyboard navigation: high tom steps up, low
							// tom steps down, floor tom and snare move focus forward and back, and
							// either cymbal confirms.
							switch (lane)
							{
								#region [ タムパッド anD ペダル ]
								case E演奏レーン.ハイタム:
									{
										Control cActiveControl = this.ActiveControl;	// 実行中の this(form) とか
										if (cActiveControl == null)
											break;

										// A radio button gets an Up arrow keystroke, so the
										// selection moves within its group the way the keyboard
										// would move it.
										if (cActiveControl as RadioButton != null)
										{
											SendKeys.SendWait("{UP}");
										}
										else if (cActiveControl as CheckBox != null)
										{
											( (CheckBox) cActiveControl ).Checked = !( (CheckBox) cActiveControl ).Checked;
										}
										else if (cActiveControl as NumericUpDown != null)
										{
											( (NumericUpDown) cActiveControl ).UpButton();
										}
										else if (cActiveControl as TabControl != null)
										{
											// Clamped at the last tab: with two tabs and index 1
											// selected, n is 2, which is not below 2, so the index
											// stays at 1.
											int n = this.tabControl設定.SelectedIndex + 1;
											int n最大 = this.tabControl設定.TabPages.Count;
											if (n < n最大)
												this.tabControl設定.SelectedIndex = n;
											else
												this.tabControl設定.SelectedIndex = n - 1;
										}
									}
									break;

								case E演奏レーン.ロータム:
									{
										Control cActiveControl = this.ActiveControl;	// 実行中の this(form) とか
										if( cActiveControl == null )
											break;

										if( cActiveControl as RadioButton != null )
										{
											SendKeys.SendWait( "{DOWN}" );
										}
										else if( cActiveControl as CheckBox != null )
										{
											( (CheckBox) cActiveControl ).Checked = !( (CheckBox) cActiveControl ).Checked;
										}
										else if( cActiveControl as NumericUpDown != null )
										{
											( (NumericUpDown) cActiveControl ).DownButton();
										}
										else if ( cActiveControl as TabControl != null )
										{
											// Clamped at the first tab: from index 0, n is -1 and
											// the index is set back to 0.
											int n = this.tabControl設定.SelectedIndex - 1;
											if ( n < 0 )
												this.tabControl設定.SelectedIndex = n + 1;
											else
												this.tabControl設定.SelectedIndex = n;
										}
									}
									break;
								#endregion

								case E演奏レーン.フロアタム:
									// Moves focus to the next control in tab order as Tab would;
									// the snare case passes false to move backward.
									this.ProcessTabKey( true );
									break;

								case E演奏レーン.スネア:
									this.ProcessTabKey( false );
									break;

								case E演奏レーン.左シンバル:
								case E演奏レーン.右シンバル:
									// Clicks the confirm button, whose DialogResult of OK closes
									// the dialog.
									this.AcceptButton.PerformClick();
									break;
							}
						}
					});

					Timer.Start();

					// Blocks until the dialog closes while the timer keeps polling input; the
					// result is kept in the field for the confirm step.
					dialogResult = this.ShowDialog();

					Timer.Stop();
				}

				this.Select();
			}
			);
			
			// ダイアログの結果によって、必要なら保存し、必要なものを再構築する。
			FDK.C共通.LogBlock("確定処理", () =>
			{
				// Only OK commits. Cancel, Escape (the cancel button) and the close box all skip
				// every write below.
				if (this.dialogResult == System.Windows.Forms.DialogResult.OK)
				{
					FDK.C共通.LogBlock("一般 タブの確定処理", () =>
					{
						FDK.C共通.LogBlock("Config への反映", () =>
						{
							Global.Misc.Config.AutoPlayLeftCymbal = this.checkBoxLeftCymbal.Checked;
							Global.Misc.Config.AutoPlayFootPedal = this.checkBoxFootPedal.Checked;
							Global.Misc.Config.AutoPlayHiHat = this.checkBoxHiHat.Checked;
							Global.Misc.Config.AutoPlaySnare = this.checkBoxSnare.Checked;
							Global.Misc.Config.AutoPlayTom1 = this.checkBoxTom1.Checked;
							Global.Misc.Config.AutoPlayBass = this.checkBoxBass.Checked;
							Global.Misc.Config.AutoPlayTom2 = this.checkBoxTom2.Checked;
							Global.Misc.Config.AutoPlayTom3 = this.checkBoxTom3.Checked;
							Global.Misc.Config.AutoPlayRightCymbal = this.checkBoxRightCymbal.Checked;
							// Full-screen mode is stored as the negation of Windowed, so only the
							// window radio button is read.
							Global.Misc.Config.Windowed = this.radioButtonウィンドウモード.Checked;
							Global.Misc.Config.Speed = (float) this.numericUpDownSpeed.Value;
							Global.Misc.Config.VSyncWait = this.checkBoxVSyncWait.Checked;
							// Adds HitBarDistance back to the displayed offset: an offset of 15
							// with HitBarDistance 80 stores 95.
							Global.Misc.Config.VirtualHitBarDistance = Global.Misc.Config.HitBarDistance + (int) this.numericUpDownVirtualHitBarDistance.Value;
							Global.Misc.Config.PerfectRange = (int) this.numericUpDownPerfecrRange.Value;
							Global.Misc.Config.GreatRange = (int) this.numericUpDownGreatRange.Value;
							Global.Misc.Config.GoodRange = (int) this.numericUpDownGoodRange.Value;
							Global.Misc.Config.PoorRange = (int) this.numericUpDownPoorRange.Value;
							Global.Misc.Config.LeftChina = this.radioButtonLeftChina_Left.Checked;
							Global.Misc.Config.LeftRide = this.radioButtonLeftRide_Left.Checked;
							Global.Misc.Config.LeftSplash = this.radioButtonLeftSplash_Left.Checked;
							Global.Misc.Config.BufferedInput = this.checkBoxBufferInput.Checked;
							Global.Misc.Config.WriteLog = this.checkBoxWriteLog.Checked;
							Global.Misc.Config.HitSound = this.checkBoxHitSound.Checked;
						} );

						FDK.C共通.LogBlock("即時反映する項目の処理", () =>
						{
							int n今回設定_Windowed = Global.Misc.Config.Windowed ? 1 : 0;
							int n今回設定_VSyncwait = Global.Misc.Config.VSyncWait ? 1 : 0;
							// Only a change in window mode or VSync raises the flag; an unchanged
							// pair leaves the current device alone.
							if ((n設定前_Windowed != n今回設定_Windowed) || (n設定前_VSyncWait != n今回設定_VSyncwait))
							{
								Global.App.b次のタイミングでD3Dデバイスを変更する = true;
							}
						});
					} );

					FDK.C共通.LogBlock("曲の管理 タブの確定処理", () =>
					{
						FDK.C共通.LogBlock("Config への反映", () =>
						{
							// The list is rebuilt from the tree's root nodes in their displayed
							// order, so moving or removing a SongList root here changes Config's
							// list. Each root's caption holds the macro form, which is expanded
							// back to a real path.
							Global.Misc.Config.SongListFiles.Clear();
							foreach (TreeNode tnSongListNode in this.treeView曲ツリー.Nodes)
							{
								Global.Misc.Config.SongListFiles.Add(Global.Folder.tファイルパスのマクロを展開する(tnSongListNode.Text));
							}
						} );

						FDK.C共通.LogBlock("Configファイルの保存", () =>
						{
							// Config is written to the user folder before the SongList files are
							// saved.
							Global.Misc.Config.t保存する(Global.Folder.strユーザ個別フォルダ + Properties.Resources.XMLNAME_CONFIG);
							Trace.TraceInformation(Properties.Resources.XMLNAME_CONFIG + " を保存しました。");
						} );

						FDK.C共通.LogBlock("SongListファイルへの反映と保存", () =>
						{
							foreach (TreeNode tnSongListNode in this.treeView曲ツリー.Nodes)
							{
								// Each root node is saved back to its own file: a fresh SongList
								// is filled from the root's children and written to the expanded
								// path held in the node's caption.
								SongList songList = new SongList()
								{
									Songs = new List<SongNode>()
								};
								//tGUIツリー内に存在するすべてのノードとその子を保存対象にする
								this.tGUIツリーからSongツリーを再帰的に構築する(tnSongListNode.Nodes, songList.Songs);

								songList.t保存する(Global.Folder.tファイルパスのマクロを展開する(tnSongListNode.Text));
							}
						} );

						FDK.C共通.LogBlock("選択ステージの曲リストの再構築", () =>
						{
							// Reloads every SongList that Config now names, so the selection stage
							// sees the saved edits.
							Global.Misc.tConfigに記されているSongListをすべて読み込んでマージする();
						} );
					} );
				}
				else
				{
					// No file is written on this path, so SongNode edits made through the
					// double-click dialog are not saved either.
					Trace.TraceInformation("確定されなかったので、変更内容を破棄します。");
				}
			} );

		}


		// Methods

		/// <summary>
		/// GUI上の EnableおよびVisibleプロパティを状況によって変更する。
		/// </summary>
		private void tGUIのEnableを設定する()
		{
			// Root nodes never enter the table, so this becomes true as soon as any SongList is
			// loaded. With an empty tree, the three add buttons stay disabled because there is no
			// SongList to insert into.
			bool btnEnable = false;
			//曲（SongList）を追加可能かどうか
			//　対応表と対応づいていないノード（SongListノード）が1つでも存在すれば追加可能
			foreach (TreeNode tnSongListNode in this.treeView曲ツリー.Nodes)
			{
				if (!dicノードSong対応表.ContainsKey(tnSongListNode))
				{
					btnEnable = true;
					break;
				}
			}

			this.button曲を追加.Enabled = btnEnable;
			this.buttonフォルダ内指定して曲を追加.Enabled = btnEnable;
			this.buttonBOXを作成.Enabled = btnEnable;


			//SongList または 曲ノードが選択されているときのみ使用可能なコントロール
			bool bSongList選択時のみ使用可 = this.treeView曲ツリー.Nodes.Count > 0 && this.treeView曲ツリー.SelectedNode != null;

			//·上へ
			//·下へ
			//·選択項目をリストから除去
			this.buttonSongList上へ.Enabled = bSongList選択時のみ使用可;
			this.buttonSongList下へ.Enabled = bSongList選択時のみ使用可;
			this.button選択項目をリストから除去.Enabled = bSongList選択時のみ使用可;



			//何らかの項目が選択されており、その親がBOXであるとき使用可
			bool bBOXある = this.treeView曲ツリー.Nodes.Count > 0 && this.treeView曲ツリー.SelectedNode != null && this.treeView曲ツリー.SelectedNode.Parent != null && dicノードSong対応表.ContainsKey(this.treeView曲ツリー.SelectedNode.Parent);
		   
			// True when the selected node's parent is in the table, that is, when the node sits
			// inside a BOX rather than directly under a SongList root.
			if (bBOXある == true)
			{
				this.button選択項目をBOXから出す.Enabled = true;
			}
			else
			{
				this.button選択項目をBOXから出す.Enabled = false;
			}

			//Song 選択時のみ使用可能なコントロール
			//  なんらかのノードが選択されており、1つ前がBOXノードであること（BOX必須条件）
			bool BOXの直上の階層 = this.treeView曲ツリー.Nodes.Count > 0 && this.treeView曲ツリー.SelectedNode != null && this.treeView曲ツリー.SelectedNode.PrevNode != null && dicノードSong対応表.ContainsKey(this.treeView曲ツリー.SelectedNode.PrevNode) && dicノードSong対応表[this.treeView曲ツリー.SelectedNode.PrevNode].e種別 == SongNode.E種別.BOX;
			// Enabled only when the node just above the selection at the same level is a BOX,
			// which is where putting the selection into a BOX moves it.
			this.button選択項目をBOXに入れる.Enabled = BOXの直上の階層;

		}
		/// <summary>
		/// 選択ノードがSongListノードがの判定
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private bool bSongListノードである(TreeNode node)
		{
			// Roots are the only nodes never registered in the table, so absence identifies a
			// SongList node.
			return !dicノードSong対応表.ContainsKey(node);
		}

		private int nImageIndexを返す(string key)
		{
			// Returns 0 for every key, so every node shows the image list's first image whatever
			// its kind or expand state.
			return 0;
		}

		// ツリー操作系

		/// <summary>
		/// 指定した SongListファイルを読み込んで、ツリーに追加する。
		/// また、dicノード曲情報対応表に存在しない場合は追加する。
		/// SongListが壊れていた場合などはファイルの読み込みに失敗するので、呼び出し元で
		/// tGUIのEnableを設定する()を呼び忘れないように。
		/// </summary>
		/// <param name="str生SongListファイル名"></param>
		private void tSongListファイルを追加する(string str生SongListファイル名)
		{
			// The caption keeps the macro form so the path can go back into Config; reading the
			// file uses the raw path.
			string strマクロ付きSongListファイル名 = Global.Folder.tファイルパスをマクロ付きパスに逆展開する(str生SongListファイル名);
			SongList songList = null;

			FDK.C共通.LogBlock("SongListファイルの読み込み[" + strマクロ付きSongListファイル名 + "]", () =>
			{
				songList = SongList.t読み込む(str生SongListファイル名);
				// A null result means the read failed; the error is logged and shown, and nothing
				// is added to the tree.
				if (songList == null)
				{
					string strエラーメッセージ = "SongListファイル [" + strマクロ付きSongListファイル名 + "] の読み込みに失敗しました。";
					Trace.TraceError(strエラーメッセージ);
					MessageBox.Show(strエラーメッセージ, "エラー", MessageBoxButtons.OK);
				}
			} );
			if (songList == null)
				return;


			FDK.C共通.LogBlock("SongListの内容をツリーならびに対応表にすべて追加", () =>
			{
				this.treeView曲ツリー.BeginUpdate();
				// 指定した SongListフォルダのTree追加

				int nImageIndex列挙 = this.nImageIndexを返す("SongList_Opened");
				// The root node is not added to the table; that absence is what marks it as a
				// SongList node elsewhere.
				var tnSongList = new TreeNode()
				{
					Text = strマクロ付きSongListファイル名,
					ImageIndex = nImageIndex列挙,
					SelectedImageIndex = nImageIndex列挙
				};		// tn == TreeNode

				this.treeView曲ツリー.Nodes.Add(tnSongList);


				//SongListの子要素について
				this.tツリーに再帰的にアイテムを追加する(tnSongList.Nodes, songList.Songs);

				tnSongList.Expand();
				// Selecting the new root raises AfterSelect, which refreshes the buttons' Enabled
				// states.
				this.treeView曲ツリー.SelectedNode = tnSongList;
				this.treeView曲ツリー.Select();

				this.treeView曲ツリー.EndUpdate();

			} );
		}

		/// <summary>
		/// 指定した SSTFファイルをツリーに追加する。
		/// また、dicノード曲情報対応表に存在しない場合は追加する。
		/// 追加位置は、指定した親ノード集合の指定位置とする。
		/// </summary>
		/// <param name="str生曲ファイル名"></param>
		private void t曲ファイルを追加する(string str生曲ファイル名, TreeNodeCollection parentNodes, int n挿入位置)
		{
			var score = new Cスコア();
			// Only the header is read; its title becomes the node caption and its metadata fills
			// the new SongNode.
			score.tヘッダのみ読み込む(str生曲ファイル名);

			var node = new TreeNode(score.str曲名);
			// Inserted at the given index of the given collection, which may be a SongList's
			// children or a BOX's children.
			parentNodes.Insert(n挿入位置, node);

			// dic対応表にスコア情報を保存する
			this.dicノードSong対応表.Add(
				node,
				new SongNode()
				{
					Title		 = score.str曲名,
					Artist		 = score.strアーティスト名,
					Comment		 = score.strコメント文,
					DataCreator	 = score.str曲データの製作者名,
					ScoreFile	 = str生曲ファイル名,
					childlen	 = new List<SongNode>()
				}
			);
		}

		private void t曲ファイルを追加する(string[] arr生曲ファイル名)
		{
			TreeNodeCollection parentNodes;
			int n挿入位置;

			// The position is computed once from the current selection and then advanced after
			// each file, so the files keep their given order: with the selection at index 2 of its
			// list, three files land at 3, 4 and 5.
			this.t現在の選択曲から挿入すべき親ノード集合と位置を返す(out parentNodes, out n挿入位置);

			
			// BeginUpdate and EndUpdate hold off redrawing until all the files are in.
			this.treeView曲ツリー.BeginUpdate();
			foreach (var str in arr生曲ファイル名)
			{
				t曲ファイルを追加する(str, parentNodes, n挿入位置);
				n挿入位置++;
			}
			this.treeView曲ツリー.EndUpdate();
		}

		private void tツリーに再帰的にアイテムを追加する(TreeNodeCollection nodes, List<SongNode> songs)
		{
			foreach (var song in songs)
			{
				int nImageIndex = this.nImageIndexを返す(song.e種別 == SongNode.E種別.BOX ? "BOX_Opened" : "Node");
				
				TreeNode treeNode;
				treeNode = new TreeNode(song.Title)
				{
					ImageIndex = nImageIndex,
					SelectedImageIndex = nImageIndex
				};


				// The tree node and the loaded SongNode object are paired in the table, so later
				// edits made through the table change the very objects that get saved.
				nodes.Add(treeNode);

				// dic対応表にスコア情報を保存する
				this.dicノードSong対応表.Add(
					treeNode,
					song
				);

				// Only BOX nodes with a child list are descended into; their children are added
				// under the new node, and the BOX is then expanded.
				if (song.e種別 == SongNode.E種別.BOX && song.childlen != null)
				{
					tツリーに再帰的にアイテムを追加する(treeNode.Nodes, song.childlen);
					treeNode.Expand();
				}
			}
		}

		/// <summary>
		///  引数で指定したノードに子ノードが含まれている場合、対応表に記録されている子ノードをすべて除去しながらツリーからノード、および子ノードを除去する
		/// </summary>
		/// <param name="node"></param>
		private void tノードと子ノードを再帰的にツリーと対応表から除去する(TreeNode node)
		{
			// ツリーに子要素（下の階層に置いてないノード）が存在する場合、再起呼び出しで子要素を先に消します。
			if (node.Nodes != null && node.Nodes.Count > 0)
			{
				// Walks the children from the last index down because each recursive call removes
				// a child from this collection; walking forward would skip every other child. With
				// three children, indexes 2, 1 and 0 are removed in turn.
				for (int i = node.Nodes.Count - 1; i >= 0; i--)
					this.tノードと子ノードを再帰的にツリーと対応表から除去する(node.Nodes[i]);
			}

			// ここまで来れているのであれば、対応表の該当ノードも不要になったはずなので削除する
			if (this.dicノードSong対応表.ContainsKey(node))
				this.dicノードSong対応表.Remove(node);

			// Roots live in the TreeView's own collection, and all other nodes live in their
			// parent's collection.
			TreeNodeCollection nodeCollection = this.treeView曲ツリー.Nodes;
			if (node.Parent != null)
				nodeCollection = node.Parent.Nodes;

			// 指定ノードを取得し、無事除去します
			nodeCollection.Remove(node);
		}

		/// <summary>
		/// ツリービュー上の現在位置から親ノードと子ノードの集合と、現在のノードの子要素インデックスを返す。
		/// </summary>
		/// <param name="parentNodes"></param>
		/// <param name="n挿入位置"></param>
		private void t現在の選択曲から挿入すべき親ノード集合と位置を返す(out TreeNodeCollection parentNodes, out int n挿入位置)
		{
			parentNodes = null;
			n挿入位置 = 0;
			// With nothing selected, songs go to the end of the last SongList. This needs at least
			// one root, which the drag-and-drop handler checks and the add buttons' Enabled state
			// requires.
			if (this.treeView曲ツリー.SelectedNode == null)
			{
				// 最後のSongListの末尾に追加する
				parentNodes = this.treeView曲ツリー.Nodes[this.treeView曲ツリー.Nodes.Count - 1].Nodes;
				n挿入位置 = parentNodes.Count;
			}
			else if (this.treeView曲ツリー.SelectedNode.Parent == null)
			{
				// 選択中のSongListの末尾に追加する
				parentNodes = this.treeView曲ツリー.SelectedNode.Nodes;
				n挿入位置 = parentNodes.Count;
			}
			else
			{
				// 親ノードの選択ノードの次に追加する
				parentNodes = this.treeView曲ツリー.SelectedNode.Parent.Nodes;
				// Inserted right after the selected node in its own collection, so selecting a
				// song inside a BOX adds the new item into that BOX.
				n挿入位置 = parentNodes.IndexOf(this.treeView曲ツリー.SelectedNode) + 1;
			}
		}
		/// <summary>
		/// GUIツリーから Songツリーを再帰的に構築する
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="listSong"></param>
		private void tGUIツリーからSongツリーを再帰的に構築する( TreeNodeCollection nodes, List<SongNode> listSong )
		{
			foreach( TreeNode node in nodes )
			{
				// Every non-root node must be in the table or the indexer throws; each path that
				// adds a node to the tree also registers it.
				SongNode song = this.dicノードSong対応表[ node ];
				// The same SongNode objects held in the table go into the list, so double-click
				// edits are what get saved.
				listSong.Add( song );

                // Only BOX children are walked. The child list is emptied first and rebuilt from
                // the tree, so moved-out songs leave it and a second save adds nothing twice.
                if( song.e種別 == SongNode.E種別.BOX )
                {
	                song.childlen.Clear();
	                this.tGUIツリーからSongツリーを再帰的に構築する( node.Nodes, song.childlen );
                }
			}
		}
		// イベント

		private void checkBox一括切替え_CheckedChanged( object sender, EventArgs e )
		{
			// The chained assignment gives all nine part boxes the master's value, and each
			// assignment fires that box's own handler.
			this.checkBoxLeftCymbal.Checked =
			this.checkBoxFootPedal.Checked =
			this.checkBoxHiHat.Checked =
			this.checkBoxSnare.Checked =
			this.checkBoxTom1.Checked =
			this.checkBoxBass.Checked =
			this.checkBoxTom2.Checked =
			this.checkBoxTom3.Checked =
			this.checkBoxRightCymbal.Checked = this.checkBox一括切替え.Checked;

			// When every auto-play part is on, the virtual drum is forced on;
			// checkBoxHitSound_CheckedChanged keeps it from being turned off.
			if( this.b自動演奏がすべてONである )
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxHitSound_CheckedChanged( object sender, EventArgs e )
		{
			// Checking the box again fires this handler once more, but the box is then checked, so
			// the condition fails and there is no loop.
			if( !this.checkBoxHitSound.Checked && b自動演奏がすべてONである )		// 自動演奏がすべて ON なのに仮想ドラムのレ点を外したとき
			{
                System.Windows.Forms.MessageBox.Show( "自動演奏がすべて ON の場合、仮想ドラムは強制的に ON になります。", "確認", System.Windows.Forms.MessageBoxButtons.OK );
				this.checkBoxHitSound.Checked = true;
			}
		}

		/// <summary>
		/// Each part handler acts only when its check completes the set of nine; unchecking a part
		/// never changes the virtual-drum box.
		/// </summary>
		private void checkBoxLeftCymbal_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxLeftCymbal.Checked && b自動演奏がすべてONである )	// 左シンバル
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxFootPedal_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxFootPedal.Checked && b自動演奏がすべてONである )		// フットペダル
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxHiHat_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxHiHat.Checked && b自動演奏がすべてONである )			// ハイハット
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
			
		}

		private void checkBoxSnare_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxSnare.Checked && b自動演奏がすべてONである )			// スネア
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxTom1_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxTom1.Checked && b自動演奏がすべてONである )			// HighTom
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxBass_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxBass.Checked && b自動演奏がすべてONである )			// BassDrum
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxTom2_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxTom2.Checked && b自動演奏がすべてONである )			// LowTom
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxTom3_CheckedChanged( object sender, EventArgs e )
		{
			if( this.checkBoxTom3.Checked && b自動演奏がすべてONである )			// FloorTom
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private void checkBoxRightCymbal_CheckedChanged( object sender, EventArgs e )
		{
			if ( this.checkBoxRightCymbal.Checked && b自動演奏がすべてONである )	// 右シンバル
				this.checkBoxHitSound.Checked = true;	// 仮想ドラムを使う
		}

		private Boolean b自動演奏がすべてONである
		{
			get
			{
				// True only when all nine part boxes are checked; the master box is not part of
				// the test.
				return (
					this.checkBoxLeftCymbal.Checked &&
					this.checkBoxFootPedal.Checked &&
					this.checkBoxHiHat.Checked &&
					this.checkBoxSnare.Checked &&
					this.checkBoxTom1.Checked &&
					this.checkBoxBass.Checked &&
					this.checkBoxTom2.Checked &&
					this.checkBoxTom3.Checked &&
					this.checkBoxRightCymbal.Checked
				);
			}
		}

		private void treeView曲ツリー_AfterSelect( object sender, TreeViewEventArgs e )
		{
			// Every selection change re-evaluates which tree buttons can be used.
			this.tGUIのEnableを設定する();
		}

		private void treeView曲ツリー_AfterExpand( object sender, TreeViewEventArgs e )
		{
			// Picks the icon key from the node's kind (SongList root, BOX or song); the table
			// indexer needs the node to be registered, which holds for every non-root node.
			if (bSongListノードである(e.Node))
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("SongList_Opened");
			else if (this.dicノードSong対応表[e.Node].e種別 == SongNode.E種別.BOX)
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("BOX_Opened");
			else
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("Node");
		}
		private void treeView曲ツリー_AfterCollapse( object sender, TreeViewEventArgs e )
		{
			// Mirrors the expand handler with the closed keys; songs keep the same key either way.
			if (bSongListノードである(e.Node))
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("SongList_Closed");
			else if (this.dicノードSong対応表[e.Node].e種別 == SongNode.E種別.BOX)
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("BOX_Closed");
			else
				e.Node.SelectedImageIndex = e.Node.ImageIndex = this.nImageIndexを返す("Node");
		}

		private void treeView曲ツリー_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			TreeNode treeNode = this.treeView曲ツリー.SelectedNode;
			// Roots have no SongNode, so double-clicking a SongList does nothing.
			if (treeNode == null || bSongListノードである(treeNode))
				return;

			var songNode = this.dicノードSong対応表[treeNode];

			using var dlg = new CSong編集ダイアログ();
			dlg.Owner = this;
			dlg.textBoxノード種別.Text = songNode.e種別 == SongNode.E種別.BOX ? "BOX" : "Song";
			dlg.textBoxタイトル.Text = songNode.Title;
			dlg.textBoxアーティスト.Text = songNode.Artist;
			dlg.textBoxデータ製作者.Text = songNode.DataCreator;
			dlg.textBoxコメント.Text = songNode.Comment;
			// The path is shown in macro form and the box is disabled, so only the four text
			// fields can change.
			dlg.textBoxファイルパス.Text = Global.Folder.tファイルパスをマクロ付きパスに逆展開する( songNode.ScoreFile );
			dlg.textBoxファイルパス.Enabled = false;


			var result = dlg.ShowDialog();
			// Cancel leaves the SongNode untouched; any other result copies the four fields back.
			if (result == System.Windows.Forms.DialogResult.Cancel)
				return;

			
			// Edits go into the SongNode shared with the table, so they reach the file only if the
			// settings dialog is later confirmed.
			songNode.Title = dlg.textBoxタイトル.Text;
			songNode.Artist = dlg.textBoxアーティスト.Text;
			songNode.DataCreator = dlg.textBoxデータ製作者.Text;
			songNode.Comment = dlg.textBoxコメント.Text;

			treeNode.Text = songNode.Title;
			this.Refresh();
		}

		#region [ Drag and Drop ]

		/// <summary>
		/// Accepts only file drops, shown as a copy; anything else is refused.
		/// </summary>
		private void treeView曲ツリー_DragEnter( object sender, DragEventArgs e )
		{
			// ドロップされたオブジェクトがファイルであることを確認。
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;

		}

		private void treeView曲ツリー_DragDrop( object sender, DragEventArgs e )
		{
			FDK.C共通.LogBlock( "Drag&Dropされた曲ファイルの追加", () =>
			{

				// ドロップされたアイテムを文字列配列として取得
				// SongList がひとつもなければ、追加ボタンと同じく何もしない。
				if( e.Data.GetDataPresent( DataFormats.FileDrop ) == false || this.treeView曲ツリー.Nodes.Count == 0 )
					return;
				// The dropped paths go to the multi-file add, which inserts them at the selection
				// as the add button does; no extension filter is applied here.
				var dropItems = (string[]) e.Data.GetData( DataFormats.FileDrop );

				t曲ファイルを追加する( dropItems );
			} );
		}

		#endregion

		

		/// <summary>
		/// [曲ツリー操作] SongListファイルを追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSongListファイルを追加_Click( object sender, EventArgs e )
		{
			// Multi-select lets several SongLists load at once, starting in the last folder used.
			var dlg = new OpenFileDialog
			{
				Title = "SongListファイルの選択",
				Filter = "SongList files (*.xml)|*.xml|All files(*.*)|*.*",
				FilterIndex = 1,
				InitialDirectory = this.str最後に開いたフォルダ,
				Multiselect = true
			};
			var result = dlg.ShowDialog();
			this.Refresh();
			if (result != System.Windows.Forms.DialogResult.OK || dlg.FileNames.Length == 0)
				return;

			// Remembers the folder of the first chosen file for the next picker.
			this.str最後に開いたフォルダ = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(dlg.FileNames[0]));

			foreach (string item in dlg.FileNames)
			{
				// Each file becomes its own root; a file that fails to load shows an error and is
				// skipped, and the rest still load.
				this.tSongListファイルを追加する(item);
			}			
		}
		/// <summary>
		/// [曲ツリー操作] 曲を追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button曲を追加_Click( object sender, EventArgs e )
		{
			var dlg = new OpenFileDialog
			{
				Title = "曲の選択",
				Filter = "SSTF files (*.sstf)|*.sstf",
				FilterIndex = 1,
				InitialDirectory = this.str最後に開いたフォルダ,
				RestoreDirectory = false,
				Multiselect = true
			};
			var result = dlg.ShowDialog();
			this.Refresh();
			if (result != System.Windows.Forms.DialogResult.OK || dlg.FileNames.Length == 0)
				return;

			this.str最後に開いたフォルダ = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(dlg.FileNames[0]));

			this.t曲ファイルを追加する(dlg.FileNames);
		}
		/// <summary>
		/// [曲ツリー操作] フォルダ内指定して曲を追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonフォルダ内指定して曲を追加_Click( object sender, EventArgs e )
		{
			var dlg = new FolderBrowserDialog
			{
				Description = "曲を検索するフォルダを選択して下さい。",
				RootFolder = Environment.SpecialFolder.MyComputer,
				SelectedPath = this.str最後に開いたフォルダ,
				ShowNewFolderButton = false
			};
			var result = dlg.ShowDialog();
			this.Refresh();
			if (result != System.Windows.Forms.DialogResult.OK || String.IsNullOrEmpty(dlg.SelectedPath))
				return;

			this.str最後に開いたフォルダ = dlg.SelectedPath;

			// Searches the chosen folder and all its subfolders for .sstf files and inserts them
			// in the order returned.
			var dropItems = System.IO.Directory.GetFiles(dlg.SelectedPath, "*.sstf", System.IO.SearchOption.AllDirectories);

			this.t曲ファイルを追加する(dropItems);
		}
		/// <summary>
		/// [曲ツリー操作] 上へ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSongList上へ_Click( object sender, EventArgs e )
		{
			TreeNode selectNode = this.treeView曲ツリー.SelectedNode;
			// Roots are moved within the TreeView's collection, which also reorders the SongList
			// files in Config on confirm.
			TreeNodeCollection nodeCollection = selectNode.Parent == null ? this.treeView曲ツリー.Nodes : selectNode.Parent.Nodes;

			int nindex_fromSelect = nodeCollection.IndexOf( selectNode );
			int nindex_to = nindex_fromSelect - 1;
			// At the top of its collection there is nothing to swap with, so the click is ignored:
			// index 0 gives -1 and the method returns.
			if ( nindex_to < 0 )
				return;

			TreeNode addNode = nodeCollection[nindex_fromSelect];
			nodeCollection.RemoveAt( nindex_fromSelect );
			// Remove, then reinsert one place higher; selecting the node again keeps the moved
			// node highlighted.
			nodeCollection.Insert( nindex_to, addNode );

			//選択状態はこれで維持できてるっぽい・・・
			this.treeView曲ツリー.SelectedNode = nodeCollection[ nindex_to ];
			this.treeView曲ツリー.Select();
		}
		/// <summary>
		/// [曲ツリー操作] 下へ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSongList下へ_Click( object sender, EventArgs e )
		{
			TreeNode selectNode = this.treeView曲ツリー.SelectedNode;
			TreeNodeCollection nodeCollection = selectNode.Parent == null ? this.treeView曲ツリー.Nodes : selectNode.Parent.Nodes;

			int nindex_fromSelect = nodeCollection.IndexOf( selectNode );
			int nindex_to = nindex_fromSelect + 1;
			// At the last index, one past the end would be out of range, so the click is ignored.
			if ( nindex_to >= nodeCollection.Count )
				return;

			TreeNode addNode = nodeCollection[ nindex_fromSelect ];
			nodeCollection.RemoveAt( nindex_fromSelect );
			nodeCollection.Insert( nindex_to, addNode );

			//選択状態はこれで維持できてるっぽい・・・
			this.treeView曲ツリー.SelectedNode = nodeCollection[ nindex_to ];
			this.treeView曲ツリー.Select();
		}
		/// <summary>
		/// [曲ツリー操作] 選択項目をリストから除去
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button選択項目をリストから除去_Click( object sender, EventArgs e )
		{
			TreeNode removeTargetNode = this.treeView曲ツリー.SelectedNode;
			if (removeTargetNode == null)
				return;

			// ノードと子ノードを対応表から除去し、ノードも除去する。
			this.tノードと子ノードを再帰的にツリーと対応表から除去する(removeTargetNode);

			// Removal may leave no selection or no roots, so the button states are recomputed.
			this.tGUIのEnableを設定する();
		}

		/// <summary>
		/// [曲ツリー操作] BOXを作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBOXを作成_Click(object sender, EventArgs e)
		{
			using var dlg = new CSong編集ダイアログ();
			dlg.Owner = this;
			dlg.textBoxノード種別.Text = "BOX";
			//BOXの場合このコントロールを編集不可にする
			dlg.textBoxファイルパス.Enabled = false;

			var result = dlg.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.Cancel)
				return;
			
			// A BOX has no score file, so ScoreFile is empty and the child list starts out empty.
			var boxSongInfo = new SongNode()
			{
				Title = dlg.textBoxタイトル.Text,
				Artist = dlg.textBoxアーティスト.Text,
				DataCreator = dlg.textBoxデータ製作者.Text,
				Comment = dlg.textBoxコメント.Text,
				ScoreFile = "",
				e種別 = SongNode.E種別.BOX,
				childlen = new List<SongNode>()
			};

			TreeNodeCollection parentNodes;
			int n挿入位置;

			// The BOX goes where a song would go: after the selection, or at the end of the
			// selected or last SongList.
			this.t現在の選択曲から挿入すべき親ノード集合と位置を返す(out parentNodes, out n挿入位置);

			this.treeView曲ツリー.BeginUpdate();
			var node = new TreeNode(boxSongInfo.Title)
			{
				ImageIndex = this.nImageIndexを返す("BOX_Opened"),
				SelectedImageIndex = this.nImageIndexを返す("BOX_Opened")
			};
			parentNodes.Insert(n挿入位置, node);
			this.treeView曲ツリー.EndUpdate();

			node.Expand();
			// Selecting fires AfterSelect before the table entry below is added; the Enabled
			// refresh only looks up the new node's parent and previous sibling, so this order does
			// not affect it.
			this.treeView曲ツリー.SelectedNode = node;
			this.treeView曲ツリー.Select();
			// dic対応表にスコア情報を保存する
			this.dicノードSong対応表.Add(
				node,
				boxSongInfo
			);
		}

		/// <summary>
		/// [曲ツリー操作] 選択項目をBOXに入れる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button選択項目をBOXに入れる_Click(object sender, EventArgs e)
		{
			TreeNode selectNode = this.treeView曲ツリー.SelectedNode;
			TreeNodeCollection nodeCollection = selectNode.Parent == null ? this.treeView曲ツリー.Nodes : selectNode.Parent.Nodes;

			int nindex_fromSelect = nodeCollection.IndexOf(selectNode);
			int nindex_toUpper = nindex_fromSelect - 1;
			if ( nindex_toUpper < 0 )
				return;

			// The node just above must be a registered BOX; a SongList root or an ordinary song
			// above it blocks the move.
			if( this.bSongListノードである( nodeCollection[ nindex_toUpper ] ) || this.dicノードSong対応表[ nodeCollection[ nindex_toUpper ] ].e種別 != SongNode.E種別.BOX )
				return;

			// Removing the selected node first leaves the BOX at the same index because the BOX
			// sits before it: [A, BOX, S] with S selected becomes [A, BOX], and S is appended as
			// the BOX's last child.
			nodeCollection.RemoveAt( nindex_fromSelect );
			nodeCollection[ nindex_toUpper ].Nodes.Add( selectNode );

			//選択状態はこれで維持できてるっぽい・・・
			this.treeView曲ツリー.SelectedNode = selectNode;
			this.treeView曲ツリー.Select();
		}

		/// <summary>
		/// [曲ツリー操作] 選択項目をBOXから出す
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button選択項目をBOXから出す_Click(object sender, EventArgs e)
		{
			TreeNode selectNode = this.treeView曲ツリー.SelectedNode;
			// The button is enabled only when the parent is a registered node; registered nodes
			// are never roots, so the parent has a parent of its own.
			TreeNode currentBOXNode = selectNode.Parent;
			TreeNodeCollection currentBOXCollection = currentBOXNode.Nodes;
			TreeNodeCollection layerNodeCollection = currentBOXNode.Parent.Nodes;

			int nBoxIndex_fromSelect = layerNodeCollection.IndexOf(currentBOXNode);
			currentBOXCollection.Remove( selectNode );
			// Placed directly after the BOX it left: a BOX at index 1 sends the song to index 2.
			layerNodeCollection.Insert( nBoxIndex_fromSelect + 1, selectNode );

			//選択状態はこれで維持できてるっぽい・・・
			this.treeView曲ツリー.SelectedNode = selectNode;
			this.treeView曲ツリー.Select();
		}
	} 
}
