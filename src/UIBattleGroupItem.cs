/// <summary>
/// One own general in the battle HUD: its unit id as tag, name, icon, morale (0 to 1), status
/// and the icon cell that shows it.
/// </summary>
public class UIBattleGroupItem
{
    public string _tag;
    public string _text;
    public string _generalIcon;
    public float _morale;
    public E_BattleGeneralsStatus _generalsStatus = E_BattleGeneralsStatus.Normal;
    public UIBattleMainGeneralCell _go;
}
