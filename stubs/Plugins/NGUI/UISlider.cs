// Stand-in for NGUI's UISlider (the NGUI plug-in is not on this machine): a progress bar that the player
// can also set; its value and onChange are the progress bar's.
public class UISlider : UIProgressBar
{
}
