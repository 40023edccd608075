/*
 * Runs the play screen: t演奏位置指定 picks the chip to start drawing from and the timer start, On進行
 * advances the timer, the first drawn chip and the child activities each frame and turns key
 * presses into judged hits, and On描画 draws the layers back to front. The activity entry points
 * wrap private methods in a log block, and the textures are only built or freed while the stage is
 * active. t演奏位置指定 has to run before the first On進行, because that first call loads its timer start;
 * otherwise the start index is still -1 and the stage reports its end at once. Timing shifts made
 * with the arrow keys go into the song's shared properties, which are saved on deactivation when
 * the shift changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FDK;

namespace StrokeStyleT
{
	internal partial class C演奏ステージ : CStageBase
	{
		#region [ *** ]
		//-----------------
		/// <summary>
		/// 描画を開始する演奏チップ番号。-1なら全チップ消化済み。0以上なら演奏中。
		/// </summary>
		public int n描画開始チップ番号
        {
            get;
            set;
        }
        
        /// <summary>
        /// 範囲：0～   ヒットした回数（種類別）。
        /// </summary>
        public Dictionary<E判定, int> dicヒットした回数
        {
            get;
            private set;
        }

        /// <summary>
        /// True while the start index is negative, which holds both before t演奏位置指定 has picked a
        /// chip and after the last chip has scrolled off.
        /// </summary>
        public bool b演奏終了済み
        {
            get { return ( this.n描画開始チップ番号 < 0 ); }
        }
        /// <summary>
        /// Play-timer value in ms that t演奏位置指定 computes and the first On進行 loads into the timer.
        /// </summary>
        private long nタイマ開始値ms = 0L;
		//-----------------
		#endregion

        private CAct演奏チップ Act演奏チップ;
        private CAct演奏フリップボード Act演奏フリップボード;

        private CTexture txフレーム;
        private CTexture txヒットバー;

        private CFPS FPS;

        /// <summary>
        /// Chip timing shift recorded at activation; _On非活性化 compares against it to decide whether
        /// the shared song properties need saving.
        /// </summary>
        private int n演奏開始時のチップ発声時刻シフト値ms;
        
        public C演奏ステージ()
        {
			this.eStageID = CStageBase.EステージID.演奏;
			this.ePhaseID = CStageBase.EフェーズID.通常;

            this.list子Activities.Add(this.Act演奏チップ = new CAct演奏チップ());
            this.list子Activities.Add(this.Act演奏フリップボード = new CAct演奏フリップボード());
            // Starts negative, so the stage counts as finished until t演奏位置指定 picks a chip.
            this.n描画開始チップ番号 = -1;
            this.dicヒットした回数 = new Dictionary<E判定, int>();
            // Every judgement kind gets a zero entry up front, so the increment in On進行 never
            // meets a missing key.
            foreach (E判定 判定 in Enum.GetValues(typeof(E判定)))
                this.dicヒットした回数[判定] = 0;
        }
        
		/// <summary>
		/// この画面が処理中のコンテキストで「活性化が必要」になった時に実行する処理。
		/// 必要なインスタンスの生成、データの読み込みなどを伴う活性化は、このメソッド内に記述する。
		/// </summary>
		public override void On活性化()
		{
            FDK.C共通.LogBlock("C演奏ステージ の活性化", () => { this._On活性化(); } );
		}
		
		/// <summary>
		/// この画面が処理中のコンテキストで「非活性化」になった時に実行する処理。
		/// 必要なインスタンスの終了、データの解放などを伴う非活性化は、このメソッド内に記述する。
		/// </summary>
		public override void On非活性化()
		{
            FDK.C共通.LogBlock( "演奏ステージ の非活性化", () => { this._On非活性化(); } );
        }
		
		public override void OnManagedリソースの作成()
		{
            FDK.C共通.LogBlock("C演奏ステージ のManagedリソースの作成", () => { this._OnManagedリソースの作成(); }  );
        }

		public override void OnManagedリソースの解放()
		{
            FDK.C共通.LogBlock("C演奏ステージ のManagedリソースの解放", () => { this._OnManagedリソースの解放(); } );
        }

        public void t演奏位置指定(int n演奏開始小節番号)
        {
            FDK.C共通.LogBlock(
                "演奏位置指定( " + n演奏開始小節番号 + " )",
                () =>
                {
                    #region [ *** ]
                    // Does nothing when inactive or when no score or chip list is loaded; only
                    // after that check is a negative measure rejected.
                    if (this.b活性化してない || (Global.Song.r現在演奏中の曲のスコア == null) || (Global.Song.r現在演奏中の曲のスコア.listチップ == null))
                        return;

                    if (n演奏開始小節番号 < 0)
                        throw new ArgumentOutOfRangeException("演奏開始小説番号に負数が指定されました。");
                    //-----------
                    #endregion
                    #region [ 演奏描画の開始時刻を求める。]
                    //-----------
                    foreach (Cチップ チップ in Global.Song.r現在演奏中の曲のスコア.listチップ)
                    {
                        // Every chip is reset to unhit and visible before the loop below marks the
                        // ones that precede the start.
                        チップ.bヒット済 = false;
                        チップ.b可視 = true;
                    }

                    Cチップ c;
                    // Scans in list order: the first chip whose measure is at or after the start
                    // measure becomes the draw start, and every chip before it is marked hit and
                    // hidden. If none qualifies, all chips are marked and the start index keeps
                    // its previous value.
                    for (int i = 0; i < Global.Song.r現在演奏中の曲のスコア.listチップ.Count; i++)
                    {
                        c = Global.Song.r現在演奏中の曲のスコア.listチップ[i];
                        if (c.n小節番号 >= n演奏開始小節番号)
                        {
                            Global.Stage.r演奏ステージ.n描画開始チップ番号 = i;

                            int nPADDING_ms = 500;	// スコアの x[ms]前に移動開始
                            // The timer starts 500 ms before the first chip: a chip at 3000 ms
                            // gives 2500, and a chip at 200 ms gives -300, which is clamped to 0.
                            this.nタイマ開始値ms = c.n発声時刻ms - nPADDING_ms;

                            if (this.nタイマ開始値ms < 0)
                                this.nタイマ開始値ms = 0;

                            // 必要なら描画開始チップを図り直す。

                            for (int j = Global.Stage.r演奏ステージ.n描画開始チップ番号 - 1; j >= 0; j--)
                            {
                                if (Global.Song.r現在演奏中の曲のスコア.listチップ[j].n発声時刻ms >= this.nタイマ開始値ms)
                                    Global.Stage.r演奏ステージ.n描画開始チップ番号 = j;
                                else
                                    break;
                            }
                            break;
                        }
                        else
                        {
                            c.bヒット済 = true;
                            c.b可視 = false;

                            // A skipped background-movie chip restarts the movie from position 0
                            // and records that chip's time as the song start time.
                            if (c.eチップ == Eチップ.背景動画)
                            {
                                CDirectShow ds = Global.Song.r現在演奏中のスコアの背景動画;
                                ds.t再生停止();
                                ds.t再生位置を変更する(0.0);
                                ds.t再生開始();
                                Global.Misc.n曲開始時のリアルタイム現在時刻ms = c.n発声時刻ms;
                            }
                        }
                    }
                    #endregion
                } );
        }
        public override int On進行()
		{
			#region [ *** ]
			//-----------------
            if (this.b活性化してない || (Global.Misc.rc演奏用タイマ == null) || (Global.Song.r現在演奏中の曲のスコア == null) )
				return (int) E戻り値.継続;

            // The first frame loads the start time into the play timer and creates the FPS
            // counter, so the FPS display in On描画 appears only from then on.
            if (this.b初めての進行)
            {
                this.b初めての進行 = false;
                Global.Misc.rc演奏用タイマ.tリセット(); // 演奏用タイマを、t演奏位置指定()  で指定された開始時刻にリセットする。
                Global.Misc.rc演奏用タイマ.n現在時刻ms = this.nタイマ開始値ms;

                this.FPS = new CFPS();
            }

			#endregion

			// 演奏状況を更新する。

			Global.Misc.rc演奏用タイマ.t更新();
			#region [ 描画開始チップ番号を更新する。]
            //-----------------
            if ( Global.Song.r現在演奏中の曲のスコア != null && 
                Global.Song.r現在演奏中の曲のスコア.listチップ != null && 
                Global.Song.r現在演奏中の曲のスコア.listチップ.Count > 0)
            {
                Cスコア cスコア = Global.Song.r現在演奏中の曲のスコア;

                // The chip's position is the signed pixel offset of (timer now minus start chip
                // time) added to VirtualHitBarDistance. Once it passes the screen height plus 20
                // pixels, the start index moves on by one, so at most one chip is retired per
                // frame; passing the last chip sets -1.
                if (!(Global.Stage.r演奏ステージ.n描画開始チップ番号 < 0))
                {
                    int nPixel = cスコア.n指定された時間msに対応する符号付きピクセル数を返す(
						Global.Misc.rc演奏用タイマ.n現在時刻ms - cスコア.listチップ[Global.Stage.r演奏ステージ.n描画開始チップ番号].n発声時刻ms);

                    int n位置 = Global.Misc.Config.VirtualHitBarDistance + nPixel;

                    // 画面外に出たチップは、次回の描画開始チップ番号を 1 増やす。
                        
                    if (n位置 > Global.Misc.sz論理画面サイズ.Height + 20)
                    {
                        Global.Stage.r演奏ステージ.n描画開始チップ番号++;

                        if (Global.Stage.r演奏ステージ.n描画開始チップ番号 >= cスコア.listチップ.Count)
                            Global.Stage.r演奏ステージ.n描画開始チップ番号 = -1;
                    }
                }
            }
			#endregion
            #region [ 演奏画面を終了する。]
			//-----------------
            if ( Global.Song.r現在演奏中の曲のスコア != null && Global.Stage.r演奏ステージ.n描画開始チップ番号 < 0)
            {
                return Global.Misc.bプレイヤーモードである ? (int)E戻り値.継続 : (int)E戻り値.Clear;
            }
			//-----------------
			#endregion

            Act演奏チップ.t進行1();
            Act演奏チップ.Act演奏パッド.On進行();

            Act演奏チップ.t進行2();
            Act演奏チップ.Act演奏パッド.On進行();
            Act演奏チップ.Act演奏判定文字列.On進行();

            Act演奏チップ.t進行3();
            Act演奏チップ.Act演奏チップファイア.On進行();

            Act演奏フリップボード.On進行();

            
            // Esc aborts in any mode, before any hit input is read.
            if (Global.Input.Input管理.Keyboard.bキーが押された((int)SlimDX.DirectInput.Key.Escape) )	// Esc
				return (int) E戻り値.演奏中止;

            // Hit judging and the timing shift are only handled outside player mode.
            if (Global.Misc.bプレイヤーモードではない)
            {
				foreach (CInputEvent inputEvent in Global.Input.KeyAssign.list入力イベント)
                {
					if ( inputEvent.b押された)
                    {
						E演奏レーン e演奏レーン;
						Eチップ eチップ;
						// Input events that map to no chip kind are skipped.
						Global.Input.KeyAssign.t入力イベントに対応する演奏レーンとチップを取得する( inputEvent, out e演奏レーン, out eチップ);
						if( eチップ == Eチップ.Unknown )
							continue;

                        #region [ ヒットしたならチップをヒット済にする。]
						// The pad animation and the optional hit sound follow every mapped press,
						// whether or not a chip is hit.
						Act演奏チップ.Act演奏パッド.tヒット(e演奏レーン);

                        if( Global.Misc.Config.HitSound )
						    Global.Misc.KitList.tドラムサウンドを再生する(eチップ);

						bool hit = false;
						E判定 判定 = E判定.MISS;
                        int n位置;
                        Cチップ cdショット = null;
                        // Judging uses the event's own timestamp, not the timer value of this
                        // frame.
                        long ts = inputEvent.nTimeStamp;	// ヒット判定時刻 ts = InputManager上のタイムスタンプを採用

						// Returns the chip matched on this lane at ts, with its judgement and its
						// position in n位置; null means no match, and then nothing is counted or
						// marked.
						cdショット = this.Act演奏チップ.t指定されたパッドラインと時刻でヒットしたチップを返す(Global.Song.r現在演奏中の曲のスコア, e演奏レーン, ts, out 判定, out n位置);
						hit = ( cdショット != null );

						// ヒットしたので処理する。

                        if (hit)
                        {
							// ヒットしているので、チップファイアを表示し、判定文字列を表示し、ヒット回数を数える。

							this.Act演奏チップ.Act演奏チップファイア.t発火(e演奏レーン, n位置 - Global.Misc.Config.HitBarDistance);
							this.Act演奏チップ.Act演奏判定文字列.t表示(e演奏レーン, 判定);
							// The count goes into the dictionary on the stage instance reached
							// through Global.Stage, and then the chip is marked hit and hidden.
							Global.Stage.r演奏ステージ.dicヒットした回数[判定]++;
							
							// チップをヒット済にする。

							cdショット.bヒット済 = true;

                            // チップを非表示にする。

                            cdショット.b可視 = false;
                        }
                        #endregion
                    }
                }
                #region [ ↑↓キーでタイミングシフトする。]
				// Up and Down shift the song's chip timing by 1 ms, or by 10 ms while either Shift
				// key is held.
				if( Global.Input.Input管理.Keyboard.bキーが押された( (int)SlimDX.DirectInput.Key.UpArrow ) )
					tチップ発声時刻のシフト( ( this.bSHIFTキーが押されている ? 10 : 1 ) );
				
				if( Global.Input.Input管理.Keyboard.bキーが押された( (int)SlimDX.DirectInput.Key.DownArrow ) )
					tチップ発声時刻のシフト( ( this.bSHIFTキーが押されている ? -10 : -1 ) );
				#endregion
            }

			return (int)E戻り値.継続;
		}

        /// <summary>
        /// Clears the device, then draws in this order: chip pass 1, frame, pad lines, chip pass 2,
        /// hit bar, pads, judgement strings, chip pass 3, fire and flipboard.
        /// </summary>
        public override void On描画()
        {
            #region [ *** ]
            //-----------------
            if (this.b活性化してない)
                return;
            //-----------------
            #endregion

            Global.Misc.tデバイスをクリアする();
            
            #region [ パッドを描画する。]
            //-----------------
            Act演奏チップ.t描画1();

            if( this.txフレーム != null )
                this.txフレーム.t2D描画( Global.App.D3D9Device, 0, 0 );
            
            Act演奏チップ.Act演奏パッド.On描画(CAct演奏パッド.E描画対象.パッドライン);

            Act演奏チップ.t描画2();

            if( this.txヒットバー != null )
                this.txヒットバー.t2D描画( Global.App.D3D9Device, 46, Global.Misc.Config.HitBarDistance - 22 );
            
            Act演奏チップ.Act演奏パッド.On描画(CAct演奏パッド.E描画対象.パッド);

            Act演奏チップ.Act演奏判定文字列.On描画();

            Act演奏チップ.t描画3();
            Act演奏チップ.Act演奏チップファイア.On描画();

            Act演奏フリップボード.On描画();

            //-----------------
            #endregion

            #region[ FPS表示 ]
            if (FPS != null)
            {
                FPS.tカウンタ更新();
                string strFPS = "FPS:" + FPS.n現在のFPS.ToString();
                // Right-aligns the text at 8 pixels per character: "FPS:60" has 6 characters, so
                // it starts 48 pixels left of the right edge and 16 above the bottom.
                int nLeft = strFPS.Length * 8;
                Global.App.Act英数字.t表示(Global.Misc.sz論理画面サイズ.Width - nLeft, Global.Misc.sz論理画面サイズ.Height - 16, CAct英数字.E種別.白太, strFPS);
            }
            #endregion
        }


        #region [ private ]
        //-----------------

        private bool bSHIFTキーが押されている
        {
            get
            {
                // True while either Shift key is held.
                return ( Global.Input.Input管理.Keyboard.bキーが押されている( (int)SlimDX.DirectInput.Key.RightShift )	|| 
						Global.Input.Input管理.Keyboard.bキーが押されている( (int)SlimDX.DirectInput.Key.LeftShift )	);
            }
        }
        /// <summary>
        /// Adds the shift to the score's shared properties and registers those properties under the
        /// score file path if they are not there yet, so the saved file includes them. It then
        /// shows the new total on the flipboard.
        /// </summary>
        private void tチップ発声時刻のシフト( int nシフト量ms )
		{
			Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms += nシフト量ms;

			if( !Global.Song.r曲の全ユーザ共通プロパティ.Properties.ContainsKey( Global.Song.r現在演奏中の曲.ScoreFile ) )
				Global.Song.r曲の全ユーザ共通プロパティ.Properties.Add( Global.Song.r現在演奏中の曲.ScoreFile , Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ );

			this.Act演奏フリップボード.t表示( string.Format( "チップ発声時刻シフト = {0}ms", Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms ) );
		}

        #region [ private ]
        //-----------------
        private void _On活性化()
        {
            if (this.b活性化してる)
                return;


            // Snapshots the current shift, or 0 when no score is loaded, before the base
            // activation runs.
            if( Global.Song.r現在演奏中の曲のスコア != null )
                this.n演奏開始時のチップ発声時刻シフト値ms = Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms;
            else
                this.n演奏開始時のチップ発声時刻シフト値ms = 0;

            base.On活性化();
		}
        private void _On非活性化()
        {
            if (this.b活性化してない)
                return;

            // Saves the shared song properties file only outside player mode, and only when the
            // shift differs from the activation snapshot.
            if( Global.Misc.bプレイヤーモードではない && Global.Song.r現在演奏中の曲のスコア != null )
            {
                if( this.n演奏開始時のチップ発声時刻シフト値ms != Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms )
                {
                    // 演奏画面で、演奏中に発声時刻シフト値を変更していたなら、
                    // 共通プロパティを保存する。

                    Global.Song.r曲の全ユーザ共通プロパティ.t保存する( Global.Folder.strユーザ共通フォルダ + Properties.Resources.XMLNAME_COMMON_SONG_PROPERTIES );
                    Trace.TraceInformation(Properties.Resources.XMLNAME_COMMON_SONG_PROPERTIES + " を保存しました。");
                }
            }

            base.On非活性化();
        }
        private void _OnManagedリソースの作成()
        {
            // Each texture is released before it is reloaded from the theme, so a repeated call
            // replaces it; while inactive, only a warning is logged.
            if (this.b活性化してる)
            {
                FDK.C共通.tIDisposableを解放する(ref this.txフレーム);
                this.txフレーム = Global.Misc.tテクスチャを生成する(Global.Misc.Theme.tファイルパス("ScreenPlay frame.png"));
            
                FDK.C共通.tIDisposableを解放する(ref this.txヒットバー);
                this.txヒットバー = Global.Misc.tテクスチャを生成する(Global.Misc.Theme.tファイルパス("ScreenPlay hitbar.png"));
            }
            else
            {
                Trace.TraceWarning("活性化状態ではないので何もしません。");
            }
            base.OnManagedリソースの作成();
        }
        private void _OnManagedリソースの解放()
        {
            // Frees both textures only while active; the base release runs either way.
            if (this.b活性化してる)
            {
                FDK.C共通.tIDisposableを解放する(ref this.txフレーム);
                FDK.C共通.tIDisposableを解放する(ref this.txヒットバー);
            }
            else
            {
                Trace.TraceWarning("活性化状態ではないので何もしません。");
            }
            base.OnManagedリソースの解放();
        }
        //-----------------
        #endregion
        //-----------------
        #endregion
    }
}
