using UnityEngine;
using UnityEngine.Assertions;

namespace Xft
{
	/// <summary>
	/// UV动画类型.
	/// </summary>
	public enum UVTYPE
	{
		/// <summary>
		/// Zero value, so unset fields default to no animation.
		/// </summary>
		None,
		TextureSheetAnimation,//序列帧贴图类型
		Scroll,//uv滚动类型
	}
	/// <summary>
	/// 超出贴图边界后，循环方式
	/// </summary>
	public enum WRAP_TYPE
	{
		/// <summary>
		/// Zero value, so unset fields default to clamping.
		/// </summary>
		CLAMP,	// 收口
		LOOP,	// 循环
		REVERSE,// 循环反转
	}
}
