// Stand-in for Unity's UI text component (UnityEngine.UI.Text), written from this project's calls.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
