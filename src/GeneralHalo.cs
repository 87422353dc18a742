/*
 * Shows a flat ring mesh that Init sizes, tints and optionally gives a boss texture. Enabled and
 * IsVisible switch and read the child MeshRenderer cached in Awake, and GetRadius reads the size
 * back from the scale.
 */
using UnityEngine;

public class GeneralHalo : MonoBehaviour {

	MeshRenderer _mesh;
	
	void Awake()
	{
		_mesh = gameObject.GetComponentInChildren<MeshRenderer>();
	}

    public void Init(float radius, Color color, bool isBoss = false)
	{

        Enabled(true);

		transform.localPosition = Vector3.zero;
		
		if(isBoss)
		{
			Object tex = PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/Texture/bosshalo", ".png", typeof(Texture), true);
            _mesh.material.mainTexture = (tex as Texture);
		}
		else
		{
			// Only the boss branch loads a texture, and only the other branch turns off a child
			// Animator.
			Animator ani = gameObject.GetComponentInChildren<Animator>();
			if(ani != null)
			{
				ani.enabled = false;
			}
		}
		
		if(transform != null)
		{
			// Width and depth are the diameter and the height is zero, so radius 1.5 gives scale
			// (3, 0, 3), and GetRadius divides x by 2 to return 1.5 again.
			transform.localScale = new Vector3(radius*2, 0, radius*2);
		}

        if (_mesh != null)
        {
            _mesh.material.SetColor("_TintColor", color);
        }
    }

    public void Enabled(bool enabled)
    {
        if (_mesh != null)
        {
            _mesh.enabled = enabled;
        }
    }

    public bool IsVisible()
    {
        if (_mesh != null)
        {
            return _mesh.enabled;
        }

        return false;
    }

    public float GetRadius()
    {
        return transform.localScale.x / 2f;
    }
}
