/*
 * Holds references to one dropped item's icon, frame, count label and star objects.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIBattleResultDropItem : MonoBehaviour
{

    public UISprite         _icon   ;
    public UISprite         _frame  ;
    public UILabel          _count  ;

    public List<GameObject> _starList=new List<GameObject>();
    public void Init()
    {
            
    }
}
