/// <summary>
/// PhotoKind maps its class strings here; unmatched ones become custom.
/// </summary>
public enum PhotoKindEnum
{
    current,
    fullView,
    undefined,
    custom,
}
