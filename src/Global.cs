/*
 * Holds the program's shared subsystems as static members, all set by t初期化 from the given App.
 * User is created first because Folder is built from the current user name, and the rest follow.
 * Until t初期化 runs, every member is null.
 */
using System.Windows.Forms;
using FDK;

namespace StrokeStyleT
{
	internal class Global
	{
		#region [ Static property ]
		//-----------------
        static internal Misc Misc
        {
            get;
            private set;
        }
        static internal App App
        {
            get;
            private set;
        }
        static internal Input Input
        {
            get;
            private set;
        }
        static internal Song Song
        {
            get;
            private set;
        }
        static internal Stage Stage
        {
            get;
            private set;
        }
        static internal User User
        {
            get;
            private set;
        }
		//-----------------
		#endregion
		
		internal static void t初期化( App app )
        {
            App = app;

            User = new User();
            Folder = new Folder( User.str現在のユーザ名 );
            Input = new Input();
            Misc = new Misc();
            Song = new Song();
            Stage = new Stage();
        }

        /// <summary>
        /// ファイルパスと実ファイルパスとの対応を管理するIFolderインスタンス
        /// </summary>
		internal static Folder Folder = null;
    }
}
