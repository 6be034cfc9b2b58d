/*
 * Draws a bar filled to _Completion by shrinking both the anchor's scale and the material's
 * texture tiling along one axis. Update reapplies _Completion every frame, so other scripts only
 * need to set that field.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour 														//Dynamic progress bar
{
	public enum ProgressBarType
	{
		Horizontal = 0,
		Vertical	= 1,
	}

	public Transform _AnchorObjectTransform = null;
	public ProgrssbarScript.ProgressBarType _Type = ProgrssbarScript.ProgressBarType.Horizontal;
	public float					_Completion = 0.0f;

	private Vector2		mvTextureScale = new Vector2( 1.0f, 1.0f );
	private Vector2		mvTextureOffset = new Vector2( 0.0f, 0.0f );
	private Vector3		mvAnchorScale = new Vector3( 1.0f, 1.0f, 1.0f );
	
	void Start() 
	{             
		// This overrides any inspector value, so every bar begins full.
		_Completion=1;
		if( _AnchorObjectTransform == null )
		{
			_AnchorObjectTransform = gameObject.transform;
		}
	}

	public void setCompletion(float completion)
	{
		switch( _Type )
		{
		case ProgrssbarScript.ProgressBarType.Horizontal:
		{
			mvTextureScale.x = completion;
			mvAnchorScale.x = completion;
			// An offset of 1 − completion keeps the texture's far end in view. At 0.25 the scale
			// is 0.25 and the offset 0.75, which shows the texture range 0.75–1.
			mvTextureOffset.x = 1.0f-completion;
			
			// A negative completion skips the update and leaves the previous scale and tiling in
			// place.
			if(mvAnchorScale.x >= 0)
			{
				_AnchorObjectTransform.localScale = mvAnchorScale;
				GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;
				GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
			}
			
			break;
		}
		case ProgrssbarScript.ProgressBarType.Vertical:
		{
			mvTextureScale.y = completion;
			mvAnchorScale.y = completion;
			// The vertical bar keeps offset 0, so its texture is cropped from the start.
			mvTextureOffset.y = 0.0f;
			
			_AnchorObjectTransform.localScale = mvAnchorScale;
			GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;
			GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
			
			break;
		}
		}
	}
	
	void Update() 
	{
		setCompletion( _Completion );
	}
}
