/*
 * Drives the falling drum chips of the play screen in three numbered update and draw passes, which
 * take the place of the plain On進行 and On描画 (both throw). Pass 1 restarts the background video
 * when its chip reaches the hit bar and, at an interval of 100, stores the video's playback delay
 * in Global.Song. Pass 2 draws bar and beat lines. Pass 3 auto-plays chips, counts overdue ones as
 * MISS and draws the rest. Passes 2 and 3 and the hit lookup subtract that delay and the score's
 * shift value from a chip's time offset before turning it into a y position. Each scan starts at
 * n描画開始チップ番号 and stops at the first chip more than 20 pixels above the screen; hits drive the
 * three child activities.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using FDK;
using SlimDX.Direct3D9;

namespace StrokeStyleT
{
	internal class CAct演奏チップ : CActivity
	{
		/// <summary>
		/// Child activities created in the constructor; pass 3 drives all three for auto-played
		/// chips and reports MISS through the judgement text activity.
		/// </summary>
		public CAct演奏パッド Act演奏パッド { get; private set; }
		public CAct演奏チップファイア Act演奏チップファイア { get; private set; }
		public CAct演奏判定文字列 Act演奏判定文字列 { get; private set; }

		#region [ private ]
		/// <summary>
		/// Sprite sheet for every chip and line, loaded in resource creation; passes 2 and 3 draw
		/// nothing while it is null.
		/// </summary>
		private CTexture txチップ;

		/// <summary>
		/// Frame counter from 0 to 48; its value times 10 picks the source row of the animated chip
		/// sprites, and pass 3 advances it in a loop.
		/// </summary>
		private CCounter ctチップアニメ;
		/// <summary>
		/// Runs the recalculation of the video playback delay from pass 1 at an interval of 100.
		/// </summary>
		private C一定間隔処理 cc遅延計算処理;	// #23820 2010.11.21
		#endregion


		public CAct演奏チップ()
		{
			// The pad activity is added first, so it comes ahead of fire and judgement text in
			// the child list.
			this.list子Activities.Add( this.Act演奏パッド = new CAct演奏パッド() );			// 必ず先に追加すること
			this.list子Activities.Add( this.Act演奏チップファイア = new CAct演奏チップファイア() );
			this.list子Activities.Add( this.Act演奏判定文字列 = new CAct演奏判定文字列() );
		}

		/// <summary>
		/// Builds the per-play state only when not yet active; a repeated call only logs a warning
		/// before the base call. It also resets the recorded song start time to 0 and activates the
		/// background video activity.
		/// </summary>
		public override void On活性化()
		{
			C共通.LogBlock( "CAct演奏チップ の活性化", delegate
			{
				if ( this.b活性化してない )
				{
					this.ctチップアニメ = new CCounter( 0, 48, 10 );
					this.cc遅延計算処理 = new C一定間隔処理();	// #23820 2010.11.21
					Global.Misc.n曲開始時のリアルタイム現在時刻ms = 0;	// 以下2つに Dispose はないので移行不要
					Global.App.Act背景動画.On活性化();
				}
				else
				{
					Trace.TraceWarning( "既に活性化状態なので何もしません。" );
				}
			} );

			base.On活性化();
		}
		public override void On非活性化()
		{
			C共通.LogBlock( "CAct演奏チップ の非活性化", delegate
			{
				if ( this.b活性化してる )
				{
					C共通.tIDisposableを解放する( ref this.ctチップアニメ );
					C共通.tIDisposableを解放する( ref this.cc遅延計算処理 );
				}
				else
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
				}
			} );

			base.On非活性化();
		}
		public override void OnManagedリソースの作成()
		{
			C共通.LogBlock( "CAct演奏チップ の Managedリソースの作成", delegate
			{
				if ( this.b活性化してる )
				{
					// Any texture from an earlier creation is released before loading, so repeated
					// resource creation while active replaces it instead of stacking a second one.
					C共通.tIDisposableを解放する( ref this.txチップ );
					this.txチップ = Global.Misc.tテクスチャを生成する( Global.Misc.Theme.tファイルパス( "ScreenPlay chips.png" ) );
					if( this.ctチップアニメ == null )		// 活性化中のリソース解放で解放されたなら作り直す
						this.ctチップアニメ = new CCounter( 0, 48, 10 );
				}
				else
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
				}
			} );

			base.OnManagedリソースの作成();
		}
		public override void OnManagedリソースの解放()
		{
			C共通.LogBlock( "CAct演奏チップの Managedリソースの解放", delegate
			{
				if ( this.b活性化してる )
				{
					C共通.tIDisposableを解放する( ref this.txチップ );
					// The animation counter is released here as well as on deactivation; resource
					// creation rebuilds it while active.
					C共通.tIDisposableを解放する( ref this.ctチップアニメ );
				}
				else
				{
					Trace.TraceWarning( "活性化状態ではないので何もしません。" );
				}
			} );

			base.OnManagedリソースの解放();
		}
		/// <summary>
		/// Only the numbered t進行 and t描画 passes are valid here; calling the parameterless overrides
		/// throws.
		/// </summary>
		public override int On進行()
		{
			throw new InvalidOperationException( "別の引数付きオーバーライドメソッドを使用すること。" );
		}
		public override void On描画()
		{
			throw new InvalidOperationException( "別の引数付きオーバーライドメソッドを使用すること。" );
		}


		/// <summary>
		/// Returns 0 and does nothing when inactive, when there is no score or no chip, or once
		/// play has ended; otherwise it returns the background video activity's own progress
		/// result.
		/// </summary>
		public int t進行1()
		{
			if ( this.b活性化してない ||
				Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0 ||
				Global.Stage.r演奏ステージ.b演奏終了済み )
			{
				return 0;
			}

			Cスコア cスコア情報 =  Global.Song.r現在演奏中の曲のスコア;


			#region [ 背景動画再生レイヤー挿入点 ]
			for ( int n番号 = Global.Stage.r演奏ステージ.n描画開始チップ番号; n番号 < cスコア情報.listチップ.Count; n番号++ )
			{
				if ( cスコア情報.listチップ[ n番号 ].eチップ == Eチップ.背景動画 )
				{
					Cチップ cチップ = cスコア情報.listチップ[ n番号 ];

					// The offset is negative before the chip's time and positive after, so y
					// equals VirtualHitBarDistance exactly at that moment; unlike the other
					// passes, no video delay or shift value is subtracted here.
					int n進行描画の高さ = cスコア情報.n指定された時間msに対応する符号付きピクセル数を返す( Global.Misc.rc演奏用タイマ.n現在時刻ms - cチップ.n発声時刻ms );
					int y = Global.Misc.Config.VirtualHitBarDistance + n進行描画の高さ;

					// Chips after this one in the list are not examined this frame.
					if ( y < -20 )		// ちょい画面外まで描いておく
					{
						break;
					}
					// The chip becomes hit on the first frame its time is reached, so the video is
					// stopped, rewound to 0 and started only once per chip.
					if ( !cチップ.bヒット済 && n進行描画の高さ >= 0 )	// 自分は可視チップだけ処理する。n進行描画の高さは必ず 0 以上
					{
						Global.Song.r現在演奏中のスコアの背景動画.t再生停止();
						Global.Song.r現在演奏中のスコアの背景動画.t再生位置を変更する( 0 );
						Global.Song.r現在演奏中のスコアの背景動画.t再生開始();
                        Global.Misc.n曲開始時のリアルタイム現在時刻ms = Global.Misc.rc演奏用タイマ.nリアルタイム現在時刻ms;		// 再生開始のタイミングを演奏開始時間に合わせる
                        cチップ.bヒット済 = true;
                        cチップ.b可視 = false;
					}

				}
			}


			// #23820 2010.11.21
			this.cc遅延計算処理.t進行( 100, delegate() {
				// The delay stored here is subtracted from chip times in passes 2 and 3 and in the
				// hit lookup.
				Global.Song.n現在演奏中のスコアの背景動画の再生遅延ms = Global.Song.r現在演奏中のスコアの背景動画.t現在の再生遅延合計msを計算して返す();
			} );

			#endregion

			return Global.App.Act背景動画.On進行();
		}

		/// <summary>
		/// Draws only the background video layer, under the same guards as pass 1.
		/// </summary>
		public void t描画1()
		{
			if ( this.b活性化してない ||
				Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0 ||
				Global.Stage.r演奏ステージ.b演奏終了済み )
			{
				return;
			}


			#region [ 背景動画レイヤー挿入点 ]

			Global.App.Act背景動画.On描画();
			#endregion

		}

		/// <summary>
		/// Pass 2 has no update work and always returns 0.
		/// </summary>
		public int t進行2()
		{
			return 0;
		}
		/// <summary>
		/// Draws bar and beat lines only, and needs the chip texture loaded in addition to the
		/// usual guards.
		/// </summary>
		public void t描画2()
		{
			if ( this.b活性化してない ||
				this.txチップ == null ||
				Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0 ||
				Global.Stage.r演奏ステージ.b演奏終了済み )
			{
				return;
			}

			Cスコア cスコア情報 = Global.Song.r現在演奏中の曲のスコア;

			for (int n番号 = Global.Stage.r演奏ステージ.n描画開始チップ番号; n番号 < cスコア情報.listチップ.Count; n番号++)
			{

				Cチップ cチップ = cスコア情報.listチップ[n番号];

				if (cチップ.eチップ == Eチップ.小節線 || cチップ.eチップ == Eチップ.拍線)
				{

					// Example: with a video delay of 30 and a shift of 0, a line at 2000 ms
					// reaches offset 0 at time 2030, so it is drawn exactly at
					// VirtualHitBarDistance.
					int n進行描画の高さ = cスコア情報.n指定された時間msに対応する符号付きピクセル数を返す(Global.Misc.rc演奏用タイマ.n現在時刻ms - cチップ.n発声時刻ms - Global.Song.n現在演奏中のスコアの背景動画の再生遅延ms - Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms);
					int y = Global.Misc.Config.VirtualHitBarDistance + n進行描画の高さ;

					if (y < -20)		// ちょい画面外まで描いておく
					{
						return;
					}
					// A line whose y reaches the logical screen height is hidden, and nothing in
					// this class sets b可視 back to true.
					if (cチップ.b可視 && y >= Global.Misc.sz論理画面サイズ.Height)	// 画面の下側に消えた
					{
						cチップ.b可視 = false;
					}

					if (cチップ.b可視)	// 可視フラグONなら描画
					{
						this.tチップを描画する(cチップ.eチップ, y);
					}


				}

			}

		}

		public int t進行3()
		{
			if ( this.b活性化してない ||
				Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0 ||
				Global.Stage.r演奏ステージ.b演奏終了済み )
			{
				return 0;
			}


			#region [ 自動演奏チップの入力＋ミスチップＭＩＳＳの表示 ]

			Cスコア cスコア情報 = Global.Song.r現在演奏中の曲のスコア;

			// Advanced once per pass-3 call, so every animated chip drawn in the frame shows the
			// same sprite row.
			this.ctチップアニメ.t進行Loop();

			for (int n番号 = Global.Stage.r演奏ステージ.n描画開始チップ番号; n番号 < cスコア情報.listチップ.Count; n番号++)
			{
				Cチップ cチップ = cスコア情報.listチップ[n番号];

				// Lines, video chips and unknown chips take no part in MISS handling or auto-play.
				if (cチップ.eチップ == Eチップ.小節線 || cチップ.eチップ == Eチップ.拍線 || cチップ.eチップ == Eチップ.背景動画 || cチップ.eチップ == Eチップ.Unknown)
				{
					continue;
				}

				// Milliseconds since the chip's adjusted time; it turns positive once the chip has
				// passed the hit bar.
				long time = Global.Misc.rc演奏用タイマ.n現在時刻ms - cチップ.n発声時刻ms - Global.Song.n現在演奏中のスコアの背景動画の再生遅延ms - cスコア情報.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms;

				// An unhit drum chip more than PoorRange past its time counts as one MISS, e.g.
				// PoorRange 100 and time 101. Marking it hit keeps the auto-play below and the hit
				// lookup from taking it again.
				if (this.bドラムチップである(cチップ) && !cチップ.bヒット済 && (time > Global.Misc.Config.PoorRange))
				{
					E演奏レーン lane = Global.Misc.tチップが属する演奏レーンを返す(cチップ);
					Act演奏判定文字列.t表示(lane, E判定.MISS);
					Global.Stage.r演奏ステージ.dicヒットした回数[E判定.MISS]++;
					cチップ.bヒット済 = true;			// 消すのは CAct演奏スクロール降下チップ
				}
				int n進行描画の高さ = cスコア情報.n指定された時間msに対応する符号付きピクセル数を返す(time);
				int y = Global.Misc.Config.VirtualHitBarDistance + n進行描画の高さ;
				if (y < -20)		// ちょい画面外まで描いておく
				{
					break;
				}


				#region [ ドラムの自動演奏 ]
				// An offset of 0 or more means the chip's time has arrived, so each unhit chip is
				// auto-played on the first frame it reaches or passes the hit bar.
				if (!cチップ.bヒット済 && n進行描画の高さ >= 0)	// 未ヒット(可視チップ・フラグの有無は未チェック）
				{
					// タイムスタンプチップ
					if (cチップ.eチップ == Eチップ.Snare_Ghost || cチップ.eチップ == Eチップ.HiHat_Foot)
					{
						// Snare_Ghost and HiHat_Foot are marked hit and hidden here whatever the
						// auto-play settings, so later frames and the hit lookup skip them.
						cチップ.bヒット済 = true;
						cチップ.b可視 = false;						// 不可視とする
						// SE処理はなし
					}

					// パッドに対応するドラムチッブ
					foreach (E演奏レーン lane in System.Enum.GetValues(typeof(E演奏レーン)))
					{
						#region [ パッドヒットの実処理 ]

						// 自動演奏（AUTO PLAY) OFFならスルー
						if ((!Global.Misc.Config.AutoPlayLeftCymbal || lane != E演奏レーン.左シンバル) &&
							(!Global.Misc.Config.AutoPlayFootPedal || lane != E演奏レーン.フットペダル) &&
							(!Global.Misc.Config.AutoPlayHiHat || lane != E演奏レーン.ハイハット) &&
							(!Global.Misc.Config.AutoPlaySnare || lane != E演奏レーン.スネア) &&
							(!Global.Misc.Config.AutoPlayTom1 || lane != E演奏レーン.ハイタム) &&
							(!Global.Misc.Config.AutoPlayBass || lane != E演奏レーン.バス) &&
							(!Global.Misc.Config.AutoPlayTom2 || lane != E演奏レーン.ロータム) &&
							(!Global.Misc.Config.AutoPlayTom3 || lane != E演奏レーン.フロアタム) &&
							(!Global.Misc.Config.AutoPlayRightCymbal || lane != E演奏レーン.右シンバル))
						{
							// The condition is true exactly when the current lane's auto-play
							// switch is off, or the lane is none of the nine listed, so only
							// auto-played lanes go on. Example: with AutoPlaySnare false and lane
							// スネア, the snare term is true and every other term is true because the
							// lane differs.
							continue;
						}

						if (Global.Misc.dic演奏レーンチップ対応表[lane].Contains(cチップ.eチップ))	// 「現在処理中のレーンに対応するチップ」のみ
						{
							if (Global.Misc.bプレイヤーモードである && Global.Misc.Config.HitSound)	// プレイヤーモードならサウンドを再生する
							{
								Global.Misc.KitList.tドラムサウンドを再生する(cチップ.eチップ);
							}

							// タイムスタンプチップ以外

							if (cチップ.eチップ == Eチップ.Snare_Ghost || cチップ.eチップ == Eチップ.HiHat_Foot)
							{
								// For the two timestamp chips only the sound above is played; no
								// pad flash, fire, judgement text or count follows.
								continue;
							}
							
							Act演奏パッド.tヒット(lane);										// プレイヤーモードでなくてもパット画像は表示させる
							Act演奏チップファイア.t発火(lane, 0);
							Act演奏判定文字列.t表示(lane, E判定.AUTO);
							Global.Stage.r演奏ステージ.dicヒットした回数[E判定.AUTO]++;		// 流石に id も info も必要ないだろう
							cチップ.bヒット済 = true;							// 不可視としても効果音再生などのため行う（判定バーをまたいで移動する場合）
							cチップ.b可視 = false;							// 不可視とする
						}

						#endregion
					}


				}
				#endregion
			}




			#endregion

			return 0;
		}

		/// <summary>
		/// Draws every visible chip other than lines, video and unknown chips, with the same time
		/// arithmetic as pass 3, so chips that auto-play or a MISS has hidden do not appear.
		/// </summary>
		public void t描画3()
		{
			if ( this.b活性化してない ||
				this.txチップ == null ||
				Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0 ||
				Global.Stage.r演奏ステージ.b演奏終了済み )
			{
				return;
			}

			Cスコア cスコア情報 = Global.Song.r現在演奏中の曲のスコア;

			for (int n番号 = Global.Stage.r演奏ステージ.n描画開始チップ番号; n番号 < cスコア情報.listチップ.Count; n番号++)
			{

				Cチップ cチップ = cスコア情報.listチップ[n番号];

				if( !( cチップ.eチップ == Eチップ.小節線 || cチップ.eチップ == Eチップ.拍線 || cチップ.eチップ == Eチップ.背景動画 || cチップ.eチップ == Eチップ.Unknown ) )
				{

					long time = Global.Misc.rc演奏用タイマ.n現在時刻ms - cチップ.n発声時刻ms - Global.Song.n現在演奏中のスコアの背景動画の再生遅延ms - cスコア情報.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms;
					int n進行描画の高さ = cスコア情報.n指定された時間msに対応する符号付きピクセル数を返す(time);
					int y = Global.Misc.Config.VirtualHitBarDistance + n進行描画の高さ;


					if (y < -20) break;		// ちょい画面外までは描いておく

					if (cチップ.b可視)	// 自分が可視チップとして扱うものなら
					{
						this.tチップを描画する(cチップ.eチップ, y);

					}
				}

			}

		}
		
		/// <summary>
		/// Finds the chip that a pad input at n入力時刻ms hits. This is the first unhit chip in list
		/// order, from n描画開始チップ番号, that belongs to the pad's lane and lies within PoorRange of the
		/// input. It is graded by the first range (Perfect, Great, Good, Poor) containing the
		/// absolute difference and is not marked hit. Example: chips at 1000 and 1100 ms, input
		/// 1080, PoorRange 150, no delay or shift: the 1000 ms chip is returned because it comes
		/// first.
		/// </summary>
		public Cチップ t指定されたパッドラインと時刻でヒットしたチップを返す(Cスコア score, E演奏レーン eパッド, long n入力時刻ms, out E判定 e判定, out int yチップ)
		{
			if (Global.Song.r現在演奏中の曲のスコア == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ == null ||
				Global.Song.r現在演奏中の曲のスコア.listチップ.Count == 0)
			{
				e判定 = E判定.MISS;
				yチップ = 0;
				return null;
			}
			// A negative start index gives MISS at once instead of being used as a list index.
			if (Global.Stage.r演奏ステージ.n描画開始チップ番号 < 0)
			{
				e判定 = E判定.MISS;
				yチップ = 0;
				return null;
			}

			for (int n番号 = Global.Stage.r演奏ステージ.n描画開始チップ番号; n番号 < score.listチップ.Count; n番号++)
			{
				Cチップ cチップ = score.listチップ[n番号];

				if (cチップ.bヒット済 || cチップ.eチップ == Eチップ.Snare_Ghost || cチップ.eチップ == Eチップ.BPM || cチップ.eチップ == Eチップ.None ||
					(cチップ.eチップ == Eチップ.小節線 || cチップ.eチップ == Eチップ.拍線 || cチップ.eチップ == Eチップ.背景動画)
					)
				{
					continue;
				}
				if (!Global.Misc.dic演奏レーンチップ対応表[eパッド].Contains(cチップ.eチップ))	// 「現在処理中のレーンに対応するチップ」以外ならスルー
				{
					continue;
				}

				long time = n入力時刻ms - cチップ.n発声時刻ms - Global.Song.n現在演奏中のスコアの背景動画の再生遅延ms - Global.Song.r現在演奏中の曲のスコア.r全ユーザ共通プロパティ.nチップ発声時刻シフト値ms;
				int n進行描画の高さ = score.n指定された時間msに対応する符号付きピクセル数を返す(time);
				int y = Global.Misc.Config.VirtualHitBarDistance + n進行描画の高さ;

				// Chips from here on are more than 20 pixels above the screen and are not
				// considered for the input.
				if (y < -20) break;		// ちょい画面外までは判定する
				// Early and late inputs grade alike once the sign is dropped; e.g. with
				// PerfectRange 30 and GreatRange 60, an input 45 ms early gives GREAT.
				time = Math.Abs(time);

				if (time <= Global.Misc.Config.PerfectRange)
				{
					e判定 = E判定.PERFECT;
					yチップ = y;
					return cチップ;
				}

				if (time <= Global.Misc.Config.GreatRange)
				{
					e判定 = E判定.GREAT;
					yチップ = y;
					return cチップ;
				}

				if (time <= Global.Misc.Config.GoodRange)
				{
					e判定 = E判定.GOOD;
					yチップ = y;
					return cチップ;
				}

				if (time <= Global.Misc.Config.PoorRange)
				{
					e判定 = E判定.POOR;
					yチップ = y;
					return cチップ;
				}
			}
			// No chip qualified: MISS with a null chip and y of 0.
			e判定 = E判定.MISS;
			yチップ = 0;
			return null;
		}


		#region [ private ]
		//-----------------

		private void tチップを描画する(Eチップ eチップ, int y)
		{
			// The counter runs from 0 to 48, so the source row runs from 0 to 480; e.g. counter 12
			// reads the animated sprite from row 120 of the sheet.
			int n抜き幅 = this.ctチップアニメ.n現在の値 * 10;
			float 比率中 = 1.25f;	//720pxベース : HitBar高 = 2px : 25px
			switch (eチップ)
			{
				case Eチップ.LeftCrash:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y, 1f, 比率中, new Rectangle(285, 0, 110, 45));	// CC-Single:コーン/エッジ
					break;

				case Eチップ.HiHat_Close:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfHiHatLane.X, y, 1f, 比率中, new Rectangle(57, n抜き幅, 48, 13));	// HH
					break;

				case Eチップ.HiHat_HalfOpen:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfHiHatLane.X, y, 0.8f, 比率中, new Rectangle(57, n抜き幅, 48, 13));	// HH
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfFootPedalLane.X, y, 1.0f, 1.0f, new Rectangle(340, 315, 55, 45));        // FootPedalOpen
					break;

				case Eチップ.HiHat_Open:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfHiHatLane.X, y, 0.8f, 比率中, new Rectangle(57, n抜き幅, 48, 13));	// HH
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfFootPedalLane.X, y, 1.0f, 1.0f, new Rectangle(285, 315, 55, 45));        // FootPedal
					break;

				case Eチップ.HiHat_Foot:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfFootPedalLane.X, y, 1.0f, 1.0f, new Rectangle(395, 315, 55, 45));        // FootPedalOpen
					break;

				case Eチップ.Snare:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfSnareLane.X, y, 1f, 比率中, new Rectangle(102, n抜き幅, 48, 13));	// Sn
					break;

				case Eチップ.Snare_ClosedRim:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfSnareLane.X, y, 1f, 比率中, new Rectangle(285, 270, 55, 45));       // Stick
					break;

				case Eチップ.Snare_OpenRim:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfSnareLane.X, y, 1f, 比率中, new Rectangle(395, 270, 110, 45));      // StickOpen
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfSnareLane.X, y, 1f, 比率中, new Rectangle(102, n抜き幅, 48, 13));    // Sn
					break;

				case Eチップ.Snare_Ghost:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfSnareLane.X, y, 1.0f, 1.0f, new Rectangle(340, 270, 55, 45));   // Ghost
					break;

				case Eチップ.Bass:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfBassLane.X, y, 1f, 1.75f, new Rectangle(0, n抜き幅, 60, 13));	// BD
					break;

				case Eチップ.Tom1:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom1Lane.X, y, 1f, 比率中, new Rectangle(147, n抜き幅, 48, 13));	// HT
					break;

				case Eチップ.Tom1_Rim:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom1Lane.X, y, 1f, 比率中, new Rectangle(285, 270, 55, 45));       // Stick
					break;

				case Eチップ.Tom2:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom2Lane.X, y, 1f, 比率中, new Rectangle(192, n抜き幅, 48, 13));	// LT
					break;

				case Eチップ.Tom2_Rim:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom2Lane.X, y, 1f, 比率中, new Rectangle(285, 270, 55, 45));       // Stick
					break;

				case Eチップ.Tom3:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom3Lane.X, y, 1f, 比率中, new Rectangle(237, n抜き幅, 48, 13));	// FT
					break;

				case Eチップ.Tom3_Rim:	// オープンリムショット
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfTom3Lane.X, y, 1f, 比率中, new Rectangle(285, 270, 55, 45));       // Stick
					break;

				case Eチップ.RightCrash:
					this.tチップを描画する(Global.Misc.Theme.CenterPositionOfRightCymbalLane.X, y, 1f, 比率中, new Rectangle(395, 0, 110, 45));	// CC-Multi:コーン/エッジ
					break;

				case Eチップ.China:
					// China, Ride, Ride_Cup and Splash go to the left or right cymbal lane by
					// their Left* setting, using the sprite column at 285 or 395 to match.
					if (Global.Misc.Config.LeftChina)
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y, 1f, 比率中, new Rectangle(285, 180, 110, 45));	// CY:チャイナ（左）
					else
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfRightCymbalLane.X, y, 1f, 比率中, new Rectangle(395, 180, 110, 45));	// CY:チャイナ（右）
					break;

				case Eチップ.Ride:		// 転用：CY・右
					if (Global.Misc.Config.LeftRide)
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y, 1f, 比率中, new Rectangle(285, 90, 110, 45));		// CY:ライド（左）
					else
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfRightCymbalLane.X, y, 1f, 比率中, new Rectangle(395, 90, 110, 45));	// CY:ライド（右）
					break;

				case Eチップ.Ride_Cup:	// 転用：CY・右
					if (Global.Misc.Config.LeftRide)
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y, 1f, 比率中, new Rectangle(285, 135, 110, 45));		// CY:ベル（左）
					else
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfRightCymbalLane.X, y, 1f, 比率中, new Rectangle(395, 135, 110, 45));	// CY:ベル（右）
					break;

				case Eチップ.Splash:
					if (Global.Misc.Config.LeftSplash)
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y, 1f, 比率中, new Rectangle(285, 45, 110, 45));		// CY:スプラッシュ（左）
					else
						this.tチップを描画する(Global.Misc.Theme.CenterPositionOfRightCymbalLane.X, y, 1f, 比率中, new Rectangle(395, 45, 110, 45));		// CY:スプラッシュ（右）
					break;

				case Eチップ.小節線:
					// Lines are drawn from the left cymbal lane centre at y-1 so the 2-pixel strip
					// straddles y.
					this.txチップ.t2D描画(Global.App.D3D9Device, Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y-1, new Rectangle(0, 493, 364, 2));	// 小節線:クラッシュ位置
					break;

				case Eチップ.拍線:
					this.txチップ.t2D描画(Global.App.D3D9Device, Global.Misc.Theme.CenterPositionOfLeftCymbalLane.X, y-1, new Rectangle(0, 495, 364, 2));	// 拍線 :クラッシュ位置
					break;

				// Video chips have no sprite.
				case Eチップ.背景動画:
					break;
			}
		}
		/// <summary>
		/// Draws rcチップ領域 scaled by the two factors and centred on the point. Example: a 48 by 13
		/// source with scales 1 and 1.25 gives 48/2 = 24 and (int)16.25/2 = 8, so the top-left
		/// corner lies 24 left of and 8 above the centre.
		/// </summary>
		private void tチップを描画する(int n中央X, int n中央Y, float f拡大率X, float f拡大率Y, Rectangle rcチップ領域)
		{
			this.txチップ.vc拡大縮小倍率 = new SlimDX.Vector3(f拡大率X, f拡大率Y, 1f);
			this.txチップ.t2D描画(Global.App.D3D9Device, n中央X - (int)(rcチップ領域.Width * f拡大率X) / 2, n中央Y - (int)(rcチップ領域.Height * f拡大率Y) / 2, rcチップ領域);
		}
		/// <summary>
		/// True for everything except ghost snares, BPM, None, lines and video chips; pass 3 uses
		/// it to decide which overdue chips count as MISS. Unknown chips pass this check, but pass
		/// 3 skips them earlier.
		/// </summary>
		private bool bドラムチップである(Cチップ cc)
		{
			return !(cc.eチップ == Eチップ.Snare_Ghost ||
				cc.eチップ == Eチップ.BPM ||
				cc.eチップ == Eチップ.None ||
				cc.eチップ == Eチップ.小節線 ||
				cc.eチップ == Eチップ.背景動画 ||
				cc.eチップ == Eチップ.拍線);
		}
		//-----------------
		#endregion
	}
}
