/*
 * Rectangle in screen coordinates that can be tied to a group rectangle. It stores a raw Rect and
 * exposes through rect an effective Rect: the raw values offset by the group's effective rect,
 * then width and height scaled by the percent factors. Groups can chain, because reading a group's
 * rect runs the same getter on that group. RectManager creates and fills these by name.
 */
using UnityEngine;

public class CRect {
	public RectManager m_pRectManager;
	public GameObject m_pOwner;
	
	/// <summary>
	/// The group's x, y, width and height are all added to this rect's own values when rect is
	/// read.
	/// </summary>
	private	CRect	m_pGroupRect;	//칠해지는 대상 오너의 그룹핑 Rect
	public Rect		_rect;			//Screen Width Height 기준 Rect값.
	private	Rect	_rectAddedGroup = new Rect();
	
	/// <summary>
	/// Scale factors applied only to width and height on read; the stored _rect is never changed by
	/// them.
	/// </summary>
	private	float	_fWidthPercent = 1.0f;
	private	float	_fHeightPercent = 1.0f;
	
	public CRect()
	{	m_pOwner = null;
	}
	
	public CRect(Rect refCRect)
	{
		m_pOwner = null;
		rect = refCRect;
	}
	
	public CRect(CRect refCRect)
	{
		Init(refCRect);
	}
	
	public CRect GroupRect
	{
		get
		{
			return m_pGroupRect;
		}
		
		set
		{
			m_pGroupRect = value;
			
			if( m_pGroupRect != null )
			{
				// Caches the combined rect at assignment; the rect getter recomputes it on each
				// read anyway.
				Rect rectGroup = m_pGroupRect.rect;
				//rectGroup기준 상대 좌표 값 계산.
				_rectAddedGroup = new Rect(_rect.x + rectGroup.x, _rect.y + rectGroup.y, _rect.width + rectGroup.width, _rect.height + rectGroup.height);
			}
		}
	}
	
	public float WidthPercent
	{
		get { return _fWidthPercent; }
		set { _fWidthPercent = value; }
	}
	
	public float HeightPercent
	{
		get { return _fHeightPercent; }
		set { _fHeightPercent = value; }
	}
	
	/// <summary>
	/// The x, y, width and height properties read and write the raw _rect, with no group offset or
	/// scaling.
	/// </summary>
	public float x
	{
		get { return _rect.x; }
		set { _rect.x = value; }
	}
	
	public float y
	{
		get { return _rect.y; }
		set { _rect.y = value; }
	}
	
	public float width
	{
		get { return _rect.width; }
		set { _rect.width = value; }
	}
	
	public float height
	{
		get { return _rect.height; }
		set { _rect.height = value; }
	}
	
	public void Init(CRect refCRect)
	{
		// Copies refCRect's effective rect (group offset and scaling already applied) as the new
		// raw rect, along with the owner; group and percents are not copied.
		this.rect = new Rect(refCRect.rect.x, refCRect.rect.y, refCRect.rect.width, refCRect.rect.height);
		this.m_pOwner = refCRect.m_pOwner;
	}
	
	public Rect rect
	{
		get
		{
			if( m_pGroupRect != null )
			{
				Rect rectGroup = m_pGroupRect.rect;
				_rectAddedGroup = new Rect(_rect.x + rectGroup.x, _rect.y + rectGroup.y, _rect.width + rectGroup.width, _rect.height + rectGroup.height);
				// Example: raw (10, 20, 100, 50), group rect (5, 5, 0, 0), WidthPercent 0.5 gives
				// (15, 25, 50, 50).
				if( _fHeightPercent == 1.0f && _fWidthPercent == 1.0f )
					return _rectAddedGroup;
				else
				{
					Rect rect = 
						new Rect(_rectAddedGroup.x, _rectAddedGroup.y, 
					                         _rectAddedGroup.width * _fWidthPercent, _rectAddedGroup.height * _fHeightPercent);
					return rect;
				}
			}
			
			// With no group and both percents exactly 1.0, the raw rect is returned as it is.
			if( _fHeightPercent == 1.0f && _fWidthPercent == 1.0f )
				return _rect;
			else
			{
				Rect rect =
					new Rect(_rect.x, _rect.y,
					                         _rect.width * _fWidthPercent, _rect.height * _fHeightPercent);
				return rect;
			}
		}
		
		set
		{
			_rect = value;
		}
	}
	
	public void Init(float x, float y, float width, float height)
	{
		if( m_pGroupRect != null )
		{
			Rect rectGroup = m_pGroupRect.rect;
			//rectGroup기준 상대 좌표 값 계산.
            this.rect = new Rect(x, y, width, height);
            _rectAddedGroup = new Rect(x + rectGroup.x, y + rectGroup.y, width + rectGroup.width, height + rectGroup.height);
		}
		else
			this.rect = new Rect(x, y, width, height);
	}
}
