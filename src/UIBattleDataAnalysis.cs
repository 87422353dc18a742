using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fight's damage table: every role (in a team war, each member with its name and total),
/// then each of its generals with physical, magic and total damage, highest first. One line of
/// the template label per row; closed with its button.
/// </summary>
public class UIBattleDataAnalysis : MonoBehaviour
{
    public UILabel _rowTemplate;
    public float _rowSpace = 40f;
    public GameObject _btnClose;

    private List<GameObject> _rowList = new List<GameObject>();

    public void Init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "OnBtnClick");
        foreach (GameObject go in _rowList)
        {
            Destroy(go);
        }
        _rowList.Clear();
        _rowTemplate.gameObject.SetActive(false);

        BattleDataAnalysis analysis = BattleDataAnalysis.GetInstance();
        analysis.SortRoleList();
        foreach (BattleDataAnalysisInfo roleInfo in analysis._roleList)
        {
            if (analysis._type == BattleDataAnalysisType.Team_War)
            {
                string roleName = roleInfo._roleInfo != null ? roleInfo._roleInfo.roleName : roleInfo._roleId.ToString();
                AddRow(Global.Green(roleName) + "  " + Mathf.RoundToInt(roleInfo.GetTotalHarm()));
            }
            foreach (BattleDataAnalysisInfo.CardInfo card in roleInfo._cardList)
            {
                WSGeneralBaseInfo general = Game.getGame().GetGeneralPrototype(card._dataId);
                string name = general != null ? general._name : card._dataId.ToString();
                AddRow(name + "  " + Mathf.RoundToInt(card._harmPhysic) + "  " + Mathf.RoundToInt(card._harmMagic) + "  " + Mathf.RoundToInt(card.TotalHarm));
            }
        }
    }

    private void AddRow(string text)
    {
        GameObject go = NGUITools.AddChild(_rowTemplate.transform.parent.gameObject, _rowTemplate.gameObject);
        go.SetActive(true);
        go.transform.localPosition = _rowTemplate.transform.localPosition - new Vector3(0f, _rowList.Count * _rowSpace, 0f);
        go.GetComponent<UILabel>().text = text;
        _rowList.Add(go);
    }

    private void OnBtnClick(GameObject obj)
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
