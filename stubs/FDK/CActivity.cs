// Stand-in for FDK.CActivity (the maker's FDK framework can't be had here): the base of the game's
// stages and acts, keeping the active flag and passing activation, resource and deactivation
// calls on to the child activities.
using System.Collections.Generic;

namespace FDK
{
	public class CActivity
	{
		public bool b活性化してる { get; set; }
		public bool b活性化してない
		{
			get => !this.b活性化してる;
			set => this.b活性化してる = !value;
		}
		public List<CActivity> list子Activities = new List<CActivity>();
		public bool b初めての進行 = true;

		public virtual void On活性化()
		{
			this.b活性化してる = true;
			this.b初めての進行 = true;
			foreach( CActivity child in this.list子Activities )
				child.On活性化();
		}
		public virtual void On非活性化()
		{
			foreach( CActivity child in this.list子Activities )
				child.On非活性化();
			this.b活性化してる = false;
		}
		public virtual void OnManagedリソースの作成()
		{
			if( this.b活性化してない )
				return;
			foreach( CActivity child in this.list子Activities )
				child.OnManagedリソースの作成();
		}
		public virtual void OnManagedリソースの解放()
		{
			if( this.b活性化してない )
				return;
			foreach( CActivity child in this.list子Activities )
				child.OnManagedリソースの解放();
		}
		public virtual int On進行()
		{
			return 0;
		}
		public virtual void On描画()
		{
		}
	}
}
