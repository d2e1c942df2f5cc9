// Plain stand-in for NGUI's UISprite: a widget with nothing beyond UIWidget's colour and size.
public class UISprite : UIWidget
{
}
