/// <summary>
/// The project's slider (the quantity pickers of the buy, use and sell windows).
/// </summary>
public class UISliderEx : UISlider
{
}
