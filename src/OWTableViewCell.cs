using UnityEngine;

/// <summary>
/// A row of an OWTableView; the table's delegate creates it under the table and fills it.
/// </summary>
public class OWTableViewCell : MonoBehaviour
{
}
