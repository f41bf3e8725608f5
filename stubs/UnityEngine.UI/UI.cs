// Stand-in for Unity's UI (not Unity's code): Image and Text, with only the members the game's
// scripts call. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}
}
