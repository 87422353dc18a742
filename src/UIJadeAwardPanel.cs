/*
 * Puts each drop into the prepared head cells in order and hides any cells left over; the close
 * button destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

/// <summary>
/// What a won jade robbery brought: the drops in head cells, closed with its button.
/// </summary>
public class UIJadeAwardPanel : MonoBehaviour
{
    public GameObject _btnClose;
    public List<UI_Drop_Result_Head> _headList = new List<UI_Drop_Result_Head>();

    public void Init(DropResult dropResult)
    {
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "OnBtnClick");
        List<DropItem> itemList = Game.getGame().GetDropList(dropResult, true, true, true, false);
        // For example, with 5 cells and 3 items, cells 0 to 2 show items and cells 3 and 4 are
        // hidden. Items beyond the number of cells are not shown.
        for (int i = 0; i < _headList.Count; i++)
        {
            if (i < itemList.Count)
            {
                _headList[i].Init(itemList[i]);
            }
            else
            {
                _headList[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnBtnClick(GameObject obj)
    {
        // A delay of zero destroys the panel right away.
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
