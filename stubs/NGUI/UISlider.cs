// Replacement for the NGUI interface library, written for this project: UISlider, a progress bar
// that the user sets (the game's quantity pickers derive from it).
public class UISlider : UIProgressBar
{
}
