/*
 * Relays this object's lifecycle to a target object. If no target is set, it walks up the parents
 * to the nearest object with an FCNGUIBase. In play mode it sends NGUIEventAwake, NGUIEventStart
 * or NGUIEventDestroy, with its own GameObject as the argument, for each enabled flag.
 * ExecuteInEditMode makes Awake run in the editor too, where the isPlaying checks suppress the
 * messages.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/FCNGUI/CreateEvent")]
public class FCNGUICreateEvent : FCBaseMonoBehaviour
{
	public GameObject target;
	public bool awake = true;
	public bool start = false;
	public bool destroy = false;

	protected override void Awake()
	{
		base.Awake();

		AutoFindTarget();

		if( Application.isPlaying == true )
		{
			if( awake == true )
			{
				if( target != null )
				{
					target.SendMessage("NGUIEventAwake", this.gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	protected override void Start()
	{
		base.Start();

		if( Application.isPlaying == true )
		{
			if( start == true )
			{
				if( target != null )
				{
					target.SendMessage("NGUIEventStart", this.gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public override void Destroy()
	{
		base.Destroy();

		if( Application.isPlaying == true )
		{
			if( destroy == true )
			{
				if( target != null )
				{
					target.SendMessage("NGUIEventDestroy", this.gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}


	/// <summary>
	/// The search starts at the parent, not this object, and stops at the first match or at the
	/// root, leaving target null.
	/// </summary>
	protected void AutoFindTarget()
	{
		// 타겟을 못찾으면, 시간이 오래 걸려도 Parent쪽으로 타고 올라가면서 FCNGUIBase를 찾아서 타겟으로 만든다.
		if( target == null )
		{
			FCNGUIBase		pNGUIBase = null;
			Transform		pParent = this.gameObject.transform.parent;
			for(;;)
			{
				if( pParent == null )
				{
					break;
				}

				pNGUIBase = pParent.GetComponent<FCNGUIBase>();
				if( pNGUIBase != null )
				{
					target = pNGUIBase.gameObject;
					break;
				}

				pParent = pParent.parent;
			}
		}
	}

};
