// Stands in for Unity's UI here: a label that keeps its text.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
