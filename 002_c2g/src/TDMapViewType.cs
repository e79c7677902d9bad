/// <summary>
/// Map view modes: None, Collect or Plunder.
/// </summary>
public enum TDMapViewType
{
    None,
    Collect,
    Plunder
}
