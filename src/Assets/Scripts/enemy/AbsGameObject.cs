/*
 * Base class for on-screen objects that keep a logical 3D point, leftBottomPoint, and turn it into
 * a 2D sprite position and scale. Update runs UpdateWithTime in fixed 0.04 s steps while not
 * paused, and subclasses use Move and addSpeed there to integrate speed and gravity into that
 * point. To place the object, calculate projects the point through ViewCamera to get left, bottom
 * and size, then setScaleAndPosition turns size into a uniform scale and a depth z; setStart calls
 * them in that order. BaseOnStart caches child nodes and components once and resizes the collider
 * whenever the animation sequence changes. Subclasses supply hit testing, damage and aim points.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(SeperateAnimation))]
public abstract class AbsGameObject : AbsBaseObject
{
    //物体类型 0=近景，1=怪物,2=远景对象
    private int _category;
    //原始图片的高度
    private float _pictureHeight;
    //物体的高度(暂时无用)
    private float _height;
    //缩放后的高度(被设置到物体上的高度),
    private float _scaledHeight;
    //原始图片在多大距离上的缩放倍数
    private float _innerScale;
    //是否已经初始化
    private bool _isInit;
    //图片内容偏移x
    private float _footPositionX;
    //图片内容偏移y
    private float _footPositionY;
    //原始图片宽度
    private float _originalWidth;
    //原始图片高度
    private float _originalHeight;
    //实例对象个数
    public static int instanceCount = 0;  
    //左下角点距离x
    [HideInInspector]
    public float left;
    //左下角点距离y
    [HideInInspector]
    public float bottom;

    //动态计算所得的头部缩放为内容的缩放
    [HideInInspector]
    public float size;
    //最终的缩放大小(带透视)
    [HideInInspector]
    public float scale;
    [HideInInspector]
    public Sprite sprite;
    [HideInInspector]
    public Sprite sprite1;
    public SeperateAnimation ani;
    [HideInInspector]
    public bool isSet;
    //实际攻击伤害累积值(最大为玩家血量)
    [HideInInspector]
    public int attackCount;
    [HideInInspector]
    public SpriteAnimation.PlayMode mode;
    //没有啥用的碰撞体
    [HideInInspector]
    public BoxCollider collider;
    /// <summary>
    /// setStart calls ResetValue on this without a null check, so it must be assigned before
    /// setStart runs; DoPause and DoResume skip it when null.
    /// </summary>
    public EnemyUpdater enemyUpdater;
    [HideInInspector]
    public RectMesh rectMesh1;
    [HideInInspector]
    public int redCounter;
    //怪物的具体行动
    public EnemyAction action = new EnemyAction ();
    //生命值
    private float _hp;
    //初始生命(用来计算血跟背景血红色进度条长度的)
    private float _origanlHp;

	//用来给敌人的实际坐标赋值
	[HideInInspector]
	public Vector3 realHitPoint;

	//透视缩放过后的偏移x
	[HideInInspector]
	public float disToLeft;
	//透视缩放过后的偏移y
	[HideInInspector]
	public float disToBottom;
	//原始缩放基础上的偏移x
	[HideInInspector]
	public float disToFootX;
	//原始缩放基础上的偏移y
	[HideInInspector]
	public float disToFootY;


	//赋值变量为了减少内存分配
	[HideInInspector]
	public Vector3 assistVector = new Vector3 ();

	/// <summary>
	/// Units per 0.04 s step: Move adds speed * 0.04 each step, so the default z of 0.1 moves the
	/// point 0.004 farther per step, about 0.1 per second.
	/// </summary>
	[HideInInspector]
	public Vector3 speed = new Vector3 (0, 0, 0.1f);
	//三个点方向的 加速度为正数 速度也为正数
	[HideInInspector]
	public Vector3 leftBottomPoint = new Vector3 ();

	[HideInInspector]
	public Vector3 leftBottomPointShow = new Vector3 ();

	/// <summary>
	/// Per-step acceleration: addSpeed adds it into speed, and Move then applies the new speed.
	/// </summary>
	[HideInInspector]
	public Vector3 gravity = new Vector3 ();

	[HideInInspector]
	public Vector3 position = new Vector3 ();

	[HideInInspector]
	public Vector3 localScale = new Vector3 ();

	/// <summary>
	/// Reused by setScaleAndPosition to set localPosition without making a new vector each call.
	/// </summary>
	[HideInInspector]
	public Vector3 fuckPosition = new Vector3 ();

	[HideInInspector]
	public Vector3 collideSize = new Vector3 ();

	/// <summary>
	/// Reused by updateColliderCenter; only its x and y change, and z is copied from the collider.
	/// </summary>
	[HideInInspector]
	private Vector3 colliderCenter = new Vector3 ();

	public System.Random r = new System.Random ();

	[HideInInspector]
	public bool isAutoIncreaseAlpha = true;

	//图片头部坐标
	[HideInInspector]
	public Vector2 headPosition = new Vector2 ();
	//图片中原点距离图片中心点的偏移x
	private float _headToFootX;
	//图片中原点距离图片中心点的偏移y
	private float _headToFootY;
	//没有缩放光图片的偏移x
	private float _headToFootOriX;
	//没有缩放光图片的偏移y
	private float _headToFootOriY;
	//血条没有缩放基础的偏移x
	[HideInInspector]
	public float bloodToFootOriX;
	//血条没有缩放基础的偏移y
	[HideInInspector]
	public float bloodToFootOriY;
	//是否暂停
	private bool _isPause;

	//实体类别 怪物
	public EnemyType enemyType;

	//实体类别 飞行物
	public FlyObjectType flyType;

	//实体类别 其他
	public OtherObjectType othertype;

	//这两个属性都是用来自己做检查使用的 不正规 不要复制到其他地方 会导致datarootnode实例化报错
	[HideInInspector]
	public GameObject node1;
	[HideInInspector]
	public GameObject node2;

	private bool set1 = false;

	/// <summary>
	/// Unused frame time carried between Update calls, kept below one 0.04 s step after each
	/// update.
	/// </summary>
	private float time  = 0;

	/// <summary>
	/// Hit testing, damage, explosion and aim-point logic is left to each concrete enemy or effect.
	/// </summary>
	public abstract bool IsHit (float x, float y);

	public abstract bool hit (float x, float y, int gunType, float damage);

	public abstract void cutHp (float damage, bool isPlayerCause, DamageType damageType);

	public abstract void handleExplosionHurt (float explosionDamage, bool isPlayerCause);

	public abstract Vector2 getAimedPosition ();

	public abstract float getHeadX ();

	public abstract float getHeadY ();




	/// <summary>
	/// 获取图片头部的x
	/// </summary>
	public float headToFootX {
		get {
			return _headToFootX;
		}

		set {
			_headToFootX = value;
		}
	}

	/// <summary>
	/// 获取图片头部的y
	/// </summary>
	public float headToFootY {
		get {
			return _headToFootY;
		}

		set {
			_headToFootY = value;
		}
	}



	public float headToFootOriX {
		get {
			return _headToFootOriX;
		}

		set {
			_headToFootOriX = value;
		}
	}

	public float headToFootOriY {
		get {
			return _headToFootOriY;
		}

		set {
			_headToFootOriY = value;
		}
	}

	/// <summary>
	/// 根据位置计算z值
	/// </summary>
	/// <returns>The Z.</returns>
	public float calculateZ ()
	{
		// Clamps z at 18 and maps it linearly to depth: z = 0 gives -425 and z = 18 gives
		// 19*18-425 = -83. There is no lower clamp, so a negative z goes below -425.
		float z = leftBottomPoint.z;
		if (z > 18) {
			z = 18;
		}
		return 19 * z - 425f;
	}

	/// <summary>
	/// Set by subclasses in setPreScales and setInnerNormalScale; the enemies shown set subPreScale
	/// to 1/preScale and perMultiInnerScale to innerScale*preScale.
	/// </summary>
	private float _preScale = 1f;
	private float _subPreScale = 1f;
	private float _perMultiInnerScale = 1f;

	public bool isPause {
		get {
			return _isPause;
		}
		set {
			_isPause = value;
		}
	}

	public int category {
		get {
			return _category;
		}
		set {
			_category = value;
		}
	}

	public float hp {
		get {
			return _hp;
		}
		set {
			_hp = value;
		}
	}

	public float pictureHeight {
		get {
			return _pictureHeight;
		}
		set {
			_pictureHeight = value;
		}
	}

	public float height {
		get {
			return _height;
		}
		set {
			_height = value;
		}
	}

	public float scaledHeight {
		get {
			return _scaledHeight;
		}
		set {
			_scaledHeight = value;
		}
	}

	public float innerScale {
		get {
			return _innerScale;
		}
		set {
			_innerScale = value;
		}
	}

	public float origanlHp {
		get {
			return _origanlHp;
		}

		set {
			_origanlHp = value;
		}
	}

	public bool isInit {
		get {
			return _isInit;
		}

		set {
			_isInit = value;
		}
	}

	public float footPositionX {
		get {
			return _footPositionX;
		}

		set {
			_footPositionX = value;
		}
	}

	public float footPositionY {
		get {
			return _footPositionY;
		}

		set {
			_footPositionY = value;
		}
	}

	public float originalWidth {
		get {
			return _originalWidth;
		}

		set {
			_originalWidth = value;
		}
	}

	public float originalHeight {
		get {
			return _originalHeight;
		}

		set {
			_originalHeight = value;
		}
	}

	public float preScale {
		get{ return _preScale;}
		set{ _preScale = value;}
	}


	public float subPreScale {
		get{ return _subPreScale;}
		set{ _subPreScale = value;}
	}

	public float perMultiInnerScale {
		get{ return _perMultiInnerScale;}
		set{ _perMultiInnerScale = value;}
	}

	private UniqueKey _key;

	public UniqueKey key {
		// Looked up once with GetComponent and then cached.
		get{ if (_key == null) {
				_key = GetComponent (typeof(UniqueKey)) as UniqueKey;
			}
			return _key;
		}
	}

	/// <summary>
	/// 设置这个敌人的世界坐标 这个坐标是敌人的左下角点位置
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public void setWorldPosition (float x, float y, float z)
	{
		leftBottomPoint.Set (x, y, z);
	}

	/// <summary>
	/// 模拟速度
	/// </summary>
	public void Move ()
	{
		// The fixed 0.04 factor matches the step length in Update, so speed is in units per
		// second.
		leftBottomPoint.x += speed.x * 0.04f;
		leftBottomPoint.y += speed.y * 0.04f;
		leftBottomPoint.z += speed.z * 0.04f;
	}

	/// <summary>
	/// 计算音量大小
	/// </summary>
	/// <returns>The volum.</returns>
	public float GetVolum ()
	{
		// Volume falls off with squared closeness over 30 z units and stays in [0.5, 1]: z = 0
		// gives 1, z = 15 gives 0.5² = 0.25 and so 0.625, and |z| >= 30 gives 0.5.
		float ret = (30 - Mathf.Abs (leftBottomPoint.z)) / 30;
		if (ret < 0) {
			ret = 0;
		} else {
			ret *= ret;
		}
		return 0.5f + 0.5f * ret;
	}

	/// <summary>
	/// 复原
	/// </summary>
	private void Reset ()
	{
		hp = 100;
		isPause = false;
	}

	private string _name = string.Empty;

	private Vector3 centerTest = new Vector3 ();

	//怪物的名字 因为我没找到可以直接用的方法 所以就又创建了一个变量
	public string objName {
		get{
			// Read from the UniqueKey component the first time and then cached in _name.
			if (_name == string.Empty) {
				_name = (GetComponent (typeof(UniqueKey)) as UniqueKey).key;
			}
			return _name;
		}
	}

	/// <summary>
	/// 计算出当前位置距离图片头部的偏移量和 距离左下角点的偏移量
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public virtual void getDistanceToFootAndLeftBottom (float x, float y)
	{
		// Converts a world point into unscaled image pixels relative to the transform origin (the
		// foot) by dividing by lossyScale. A preScale other than 1 is undone with subPreScale: a
		// point 10 units right at lossyScale 0.5 with subPreScale 1.25 gives 1.25*20 = 25.
		if (subPreScale != 1) {
			disToFootX = subPreScale * (x - this.transform.position.x) / this.transform.lossyScale.x;
			disToFootY = subPreScale * (y - this.transform.position.y) / this.transform.lossyScale.y;
		} else {
			disToFootX = (x - this.transform.position.x) / this.transform.lossyScale.x;
			disToFootY = (y - this.transform.position.y) / this.transform.lossyScale.y;
		}
		// Shifts the foot-relative offsets to the image's left edge and bottom. For Acolyte,
		// footPositionY 448 and originalHeight 631 add 183 to the y offset.
		disToLeft = disToFootX + footPositionX;
		disToBottom = disToFootY + (originalHeight - footPositionY);
	}

	/// <summary>
	/// 根据当前大小缩放设置碰撞体长宽
	/// </summary>
	/// <param name="scale">Scale.</param>
	public void updateColliderCenter (float scale)
	{
		// Keeps the collider's own z and centres x and y on rectMesh1, so rectMesh1 must be set
		// whenever a collider exists.
		if (collider != null) {
			colliderCenter.z = collider.center.z;
			colliderCenter.x = rectMesh1.centerX;
			colliderCenter.y = rectMesh1.centerY;
			collider.center = colliderCenter;
		}
	}

	public override void BaseOnStart ()
	{
		// The node1 check makes the lookups run only on the first call, so a later call only
		// recentres the collider. The children "node1" and "node2" must exist.
		if (node1 == null) {
			node1 = transform.Find ("node1").gameObject;
			sprite = node1.GetComponent (typeof(Sprite)) as Sprite;
			collider = GetComponent (typeof(BoxCollider)) as BoxCollider;
			node2 = transform.Find ("node2").gameObject;
			sprite1 = node2.GetComponent (typeof(Sprite)) as Sprite;
			ani = GetComponent (typeof(SeperateAnimation)) as SeperateAnimation;
			rectMesh1 = node1.GetComponent(typeof(RectMesh)) as RectMesh;
            // Every animation sequence change resizes the collider to the new frame.
            ani.delegateSequenceChange = delegate {
                this.updateCollider();
            };
            // Runs before a subclass fills frameTime on its first start, because subclasses call
            // base.BaseOnStart before adding their entries.
            ani.SetTimeFrames (frameTime, backUpFrameTime);
		}
		updateColliderCenter (scale);
	}



	void Update ()
	{
		// While paused no time builds up, so resuming does not trigger a burst of catch-up steps.
		if (isPause) {
			return;
		}
		time += (Time.deltaTime);	
		// Runs as many whole 0.04 s steps as fit. For example, time 0.1 gives count 2, two
		// UpdateWithTime calls, and 0.02 carried over.
		if (time > 0.04f) {
			int count = (int)(time / 0.04f);
			for (int i = 0; i < count; i++) {
				UpdateWithTime ();
			}
			time -= count * 0.04f;
		}
	}

	public virtual void UpdateWithTime ()
	{
		
	}

	/// <summary>
	/// 设置高度
	/// </summary>
	public void setHeight ()
	{
		// Converts pixel height to world height at 343 px per unit and applies innerScale: 686 px
		// with innerScale 1.3 gives 2 and then 2.6.
		this.height = pictureHeight / 343;
		this.scaledHeight = height * innerScale;
	}

	/// <summary>
	/// 计算出在屏幕中参照点的x,y和高度
	/// </summary>
	public void calculate ()
	{
		// Projects the logical point into leftBottomPointShow, reusing that vector; bottom is
		// shifted down by 240.
		ViewCamera.instance.applyDisplayTransform (leftBottomPoint, ref leftBottomPointShow);
		left = leftBottomPointShow.x;
		bottom = leftBottomPointShow.y - 240;
		this.size = ViewCamera.instance.getLength (leftBottomPoint, this.scaledHeight);
	}

	public virtual void setScaleAndPosition ()
	{
		// Needs calculate to have updated size first. Dividing the projected size by pictureHeight
		// gives the uniform scale at which the sprite appears at that size.
		this.scale = this.size / pictureHeight;
		float z = calculateZ ();
		fuckPosition.Set (left, bottom, z);
		gameObject.transform.localPosition = fuckPosition;
		localScale.Set (scale, scale, scale);
		gameObject.transform.localScale = localScale;
		updateCollider ();
	}


	/// <summary>
	/// 更新碰撞体和碰撞体位置
	/// </summary>
	public void updateCollider ()
	{
		// Collider size follows the current frame's image region, with zero depth.
		if (sprite != null && collider != null) {
			collideSize.Set (sprite.imageRegion.width, sprite.imageRegion.height, 0.0f);
			collider.size = collideSize;
		}
        
		updateColliderCenter (scale);
	}

	public void setStart ()
	{
		// The order matters: projection, then scale and position, then the walk clip "w", then
		// resetting the updater.
		calculate ();
		setScaleAndPosition ();
		this.ani.Play ("w", SpriteAnimation.PlayMode.PlayOnceADopt);
		this.enemyUpdater.ResetValue ();
	}

	public void addSpeed ()
	{
		speed.x += gravity.x;
		speed.y += gravity.y;
		speed.z += gravity.z;
	}

	public virtual void DoPause ()
	{
		// Stops the animation and sets isPause so that Update stops stepping; the updater is
		// paused too when present.
		this.ani.Stop ();
		isPause = true;
		if (enemyUpdater != null) {
			enemyUpdater.DoPause ();
		}
	}

	public virtual void DoResume ()
	{
		this.ani.Resume ();
		isPause = false;
		if (enemyUpdater != null) {
			enemyUpdater.DoResume ();
		}
	}

	private void OnDrawGizmos ()
	{
	}



	/// <summary>
	/// 是否显示
	/// </summary>
	/// <returns></returns>
	public bool IsVisible ()
	{
		return gameObject.activeInHierarchy;
	}

	/// <summary>
	/// 设置活动性
	/// </summary>
	/// <param name="tag"></param>
	public void SetVisible (bool tag)
	{
		gameObject.SetActive (tag);
	}

	/// <summary>
	/// 回退效果
	/// </summary>
	public void dieMoveBack ()
	{
		// Pushes the object 0.12 farther in z per call; calculateZ stops changing the depth once z
		// passes 18.
		leftBottomPoint.z += 0.12f;
	}

	/// <summary>
	/// 是否足够近距离
	/// </summary>
	/// <param name="p">P.</param>
	/// <param name="minDis">Minimum dis.</param>
	/// <param name="minDis2">Minimum dis2.</param>
	public bool isCloseTo (Vector3 p, float minDis, float minDis2)
	{
		// A cheap per-axis box test rejects far points before the squared distance is compared.
		// minDis2 is compared with the squared distance: an offset of (3,4,0) with minDis 5 and
		// minDis2 26 gives 25 < 26, so true.
		float x = leftBottomPoint.x - p.x;
		float y = leftBottomPoint.y - p.y;
		float z = leftBottomPoint.z - p.z;
		if (Mathf.Abs (x) < minDis && Mathf.Abs (y) < minDis && Mathf.Abs (z) < minDis) {
			float dis = x * x + y * y + z * z;
			if (dis < minDis2) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 设置行动记录
	/// </summary>
	/// <param name="type">Type.</param>
	public void setAction (int type)
	{
		// Plays the clip that Constant.ActionName maps to the action code, then resizes the
		// collider for the new frames.
		action.action = type;
		ani.Play (Constant.ActionName (action.action), SpriteAnimation.PlayMode.PlayOnceADopt);
		this.updateCollider ();
	}

}
