// Stand-in for Unity's UI components (Unity is not on this machine): what they show is kept, not drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}
