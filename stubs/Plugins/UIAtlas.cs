// Stands in for NGUI's UIAtlas: the sprite sheet a UISprite draws from; only referenced, holds nothing here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
