// Stand-in for TextMeshPro's text: keeps the text and its two modes.
namespace TMPro;

public enum TextWrappingModes { NoWrap }

public enum TextOverflowModes { Overflow }

public class TextMeshProUGUI
{
    public string text;
    public TextWrappingModes textWrappingMode;
    public TextOverflowModes overflowMode;

    public void SetText(string text) => this.text = text;
}
