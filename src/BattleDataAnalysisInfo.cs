/*
 * Collects per-card damage for one role. Cards are registered first with AddCardInfo, then damage
 * is added to them by officer id, and the list can be summed or sorted for display. Damage for an
 * id that has no card yet is dropped, so cards must be registered before any AddHarm call.
 */
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// One role's cards in a fight and the damage each dealt, for the data analysis screen.
/// </summary>
public class BattleDataAnalysisInfo
{
    public class CardInfo
    {
        public long _officerId;
        public int _dataId;
        public int _level;
        public OfficerQualityLevel _qLevel;
        public float _harmPhysic;
        public float _harmMagic;

        /// <summary>
        /// Physical plus magic damage; for example, 120 and 30 give 150.
        /// </summary>
        public float TotalHarm
        {
            get { return _harmPhysic + _harmMagic; }
        }
    }

    public long _roleId;
    public RoleCardInfo _roleInfo;
    public List<CardInfo> _cardList = new List<CardInfo>();

    public void AddCardInfo(long officerId, int dataId, int level, OfficerQualityLevel qLevel)
    {
        CardInfo card = new CardInfo();
        card._officerId = officerId;
        card._dataId = dataId;
        card._level = level;
        card._qLevel = qLevel;
        _cardList.Add(card);
    }

    /// <summary>
    /// Scans the list in order and returns the first card with that id, or null if none matches. If
    /// two cards share an id, only the earlier one ever receives damage.
    /// </summary>
    private CardInfo FindCard(long officerId)
    {
        foreach (CardInfo card in _cardList)
        {
            if (card._officerId == officerId)
            {
                return card;
            }
        }
        return null;
    }

    public void AddHarmPhysic(long cardId, float harm)
    {
        CardInfo card = FindCard(cardId);
        if (card != null)
        {
            card._harmPhysic += harm;
        }
    }

    public void AddHarmMagic(long cardId, float harm)
    {
        CardInfo card = FindCard(cardId);
        if (card != null)
        {
            card._harmMagic += harm;
        }
    }

    /// <summary>
    /// Adds up every card's total; an empty list gives 0.
    /// </summary>
    public float GetTotalHarm()
    {
        float total = 0;
        foreach (CardInfo card in _cardList)
        {
            total += card.TotalHarm;
        }
        return total;
    }

    public void SortCardList()
    {
        // Compares b to a, so the card with the most damage comes first. For example, totals 50,
        // 150 and 80 become 150, 80 and 50. List.Sort is not stable, so cards with equal totals
        // may swap places.
        _cardList.Sort(delegate(CardInfo a, CardInfo b) { return b.TotalHarm.CompareTo(a.TotalHarm); });
    }
}
