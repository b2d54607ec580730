// Stand-in for NGUI's UIScrollBar (the NGUI plug-in is not on this machine): a slider whose value is a scroll
// view's position.
public class UIScrollBar : UISlider
{
}
