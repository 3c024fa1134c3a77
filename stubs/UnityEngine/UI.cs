// Stand-in for the Unity engine's UI components that the entry forms use.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn { get; set; }
    }

    public class Text : MonoBehaviour
    {
        private string _text = string.Empty;

        public string text
        {
            get { return _text; }
            set
            {
                _text = value;
                Debug.Log("[text] " + gameObject.name + ": " + value);
            }
        }
    }
}
