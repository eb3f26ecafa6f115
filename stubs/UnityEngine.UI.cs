// Stand-in for Unity's UnityEngine.UI: the texts, images and slider that the game's scripts read and set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
