// Stand-in for TextMeshPro: a UI text that holds its string.
namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text { get; set; }
    }
}
