/*
 * Plays named frame sequences on two child sprites, advancing frames on a 0.02 second tick clock
 * and briefly splitting the sprites into a tinted, offset double image. Awake marks every sequence
 * LOOP in dics. SetTimeFrames must then supply per-frame durations in ticks, because Update does
 * nothing and Play throws until timeFrames exists. Update turns elapsed time (real time when
 * isIgnoreTimeScale is set, scaled time otherwise) into ticks; once a frame's tick count is
 * exceeded, ToNextFrame wraps or clamps the index and starts the next queued sequence at a
 * sequence end, and the new region goes to both sprites. setMultiImage starts the double image,
 * and Update undoes it 0.1 seconds later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SeperateAnimation : IgnoreTimeScale {

	/// <summary>
	/// LOOP wraps back to frame 0 at a sequence end; STAY holds the last frame. Awake sets every
	/// sequence to LOOP, and callers change entries in dics.
	/// </summary>
	public enum CAnimation {LOOP,STAY}
	/// <summary>
	/// Called from Update with the sequence name whenever an advance lands on the last frame; under
	/// STAY this repeats on each advance while the last frame is held.
	/// </summary>
	public Action<string> delegateSequenceEnd = null;
	/// <summary>
	/// Called after every frame advance with the sequence name and the new frame index.
	/// </summary>
	public Action<string,int> delegateSequenceSpecify = null;
	private bool			_isPlaying = true;
	private UnityEngine.Transform		_transform;
	
	private Rectangle		_rectangle;
	private TouchableObject _touchobject;
	
	public FrameSequences	sequences;
	[Range(0.016f, 5.0f)]
	public bool				autoPlay = false;
	
	// Instance member
	private float			_timeCount	= 0;
	/// <summary>
	/// Indexes into sequences and into the current sequence's frames. Every Play method and
	/// ToNextFrame rewrite them, and currentSequence and currentFrame read them without bounds
	/// checks.
	/// </summary>
	private int				_sequenceIndex = 0;
	private int				_frameIndex = 0;

	
	private float footX;
	private float footY;
	public GameObject spriteNode1;
	public GameObject spriteNode2;

	private	Sprite _sprite1 = null;
	private	Sprite _sprite2 = null;

	private bool _isSecondImageOn = false;

	private int playCount = 0;

	private float _twoImageTime;
	private bool _isShowTwoImage = false;

	/// <summary>
	/// Ticks (0.02 s each) that each frame of a named sequence stays on screen. changeFrameDuration
	/// edits the arrays in place, so an array already cached in _currentTimeArray sees the change.
	/// </summary>
	private Dictionary<string ,int[] > timeFrames;
	/// <summary>
	/// Unscaled durations. changeFrameDuration multiplies from these and restoreFrameDuration
	/// copies them back, so each scaling starts from these values.
	/// </summary>
	private Dictionary<string ,int[]> backUpTimeFrames;
	private int[] _currentTimeArray = null;

	public Dictionary<string , CAnimation> dics;
	public Action delegateSequenceChange;

	public float alpha;
	
	private bool _isIgnoreTimeScale = true;
	
	public bool isIgnoreTimeScale
	{
		get{
			return _isIgnoreTimeScale;
		}
		set{
			_isIgnoreTimeScale = value;
		}
	}
	
	/// <summary>
	/// True only once sequences is set and SetTimeFrames has run; Update skips all work until then.
	/// </summary>
	public bool checkValid()
	{
		return sequences!=null && timeFrames!=null && backUpTimeFrames!=null;
	}

	/// <summary>
	/// Shows the first frame of the first sequence on both sprites and sets the first material's
	/// _Value to 1.0. Update restores this level when the double image ends, and setMultiImage
	/// raises it to 1.5. Awake calls this before it checks sequences for null.
	/// </summary>
	public void InitOnce()
	{


		if(sequences != null)
		{
			if(sequences[0][0] == null){
				Debug.LogError("error " + sequences.name);
			}

			sprite1.SetImageRegion(sequences[0][0]);
			sprite2.SetImageRegion(sequences[0][0]);				
		}

		
		if(sprite1!=null)
		{
			var mesh = sprite1.meshWrapper.mesh;
			mesh = sprite2.meshWrapper.mesh;
		}
		
		if(sprite1 == null)
			Debug.LogError("1");
		if(sprite1.imageRegion == null)
			Debug.LogError("2");
		if(sprite1.imageRegion.GetMaterial(0) == null)
			Debug.LogError("3");
		sprite1.imageRegion.GetMaterial(0).SetFloat("_Value",1.0f);
	}

	public bool ExitFrameSequence( string name){
		if(sequences != null && sequences.IndexOf(name) != -1){
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Rewinds to frame 0 of the first sequence and marks playing; _timeCount and frameStayTime
	/// keep their values.
	/// </summary>
	private void Reset()
	{
		_isPlaying = true;
		_sequenceIndex = 0;
		_frameIndex = 0;
	}

	
	/// <summary>
	/// Registers every sequence as LOOP; Dictionary.Add throws on a duplicate sequence name.
	/// spriteNode2 starts hidden because it is only shown during the double image.
	/// </summary>
	void Awake()
	{
		InitOnce();

		if (sequences == null)
			return;

		if( sequences.isEmpty )
			Debug.LogError("FrameSequences is Empty");

		dics = new Dictionary<string, CAnimation>();
		for(int i = 0,nCount =sequences.count; i < nCount;i++){
			dics.Add(sequences[i].name,CAnimation.LOOP);
		}
		spriteNode2.SetActive(false);
	}

	//得到frame时间调度到dictionary
	public void SetTimeFrames(Dictionary<string ,int[]> frameTime,Dictionary<string ,int[] > backUpTimeFrames) {
		// If either map is missing, both are rebuilt with 2 ticks for every frame of every
		// sequence, as separate arrays, so scaling one never alters the other. Otherwise the given
		// maps are kept by reference, and changeFrameDuration then needs every key in frameTime
		// present in backUpTimeFrames with at least as many entries.
		if(frameTime == null || backUpTimeFrames == null) {
			timeFrames = new Dictionary<string, int[]> ();
			this.backUpTimeFrames = new Dictionary<string,int[]>();

			for (int i = 0, nCount = sequences.count; i < nCount; i++) {
				int count = sequences [i].frameCount;
				string name = sequences [i].name;
				int[] counts = new int[count];
				int[] backcounts = new int[count];
				for (int j = 0; j < count; j++) {
					counts [j] = 2;
					backcounts [j] =2;

				}
				timeFrames.Add (name, counts);
				this.backUpTimeFrames.Add (name, backcounts);
			}

		} else {
			timeFrames = frameTime;
			this.backUpTimeFrames = backUpTimeFrames;
		}
	}
	public Sprite sprite1
	{
		get{
			if (_sprite1 == null && spriteNode1!=null)
			{
				_sprite1  = spriteNode1.GetComponent(typeof(Sprite)) as Sprite;
			}
			return _sprite1;
		}
	}
	
	public Sprite sprite2{
		get{
			if (_sprite2 == null && spriteNode2!=null)
			{
				_sprite2 = spriteNode2.GetComponent(typeof(Sprite)) as Sprite;
				
			}
			return _sprite2;
		}
	}
	
	
	/// <summary>
	/// With autoPlay, Play runs here, so SetTimeFrames must be called between Awake and Start,
	/// because refreshCurrentTimeArray reads timeFrames.
	/// </summary>
	void Start () {
		
		
		if(autoPlay)
		{
			Play();
		}
		spriteNode2.SetActive(false);
	}
	
	
	//restart from the begining
	public void Resume(){
		// Only sets _isPlaying, so playback continues from the frame where Stop left it.
		_isPlaying = true;
	}
	/// <summary>
	/// Starts the first sequence at frame 0 and copies its scale and foot settings onto the
	/// sprites; only this overload allows sprite2 to be missing.
	/// </summary>
	public void Play()
	{
		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		_sequenceIndex = 0;
		_frameIndex = 0;
		
		TextureRegion r = this.currentFrame;
		sprite1.currentRegionScale = r.scale;
		sprite1.useFoot = this.currentSequence.useFoot;
		sprite1.footX = this.currentSequence.footX;
		sprite1.footY = this.currentSequence.footY;
		sprite1.SetImageRegion(r,0);
		
		if (sprite2 != null) {
			sprite2.currentRegionScale = r.scale;
			sprite2.useFoot = this.currentSequence.useFoot;
			sprite2.footX = this.currentSequence.footX;
			sprite2.footY = this.currentSequence.footY;
			sprite2.SetImageRegion (r,0);
		}
		
	}

	/// <summary>
	/// Rebuilds each duration as its backup times multi, truncated and clamped to at least 1 tick.
	/// With backup 2, multi 1.6 gives 3; multi 0.4 gives 0.8, which truncates to 0 and is raised to
	/// 1. Needs SetTimeFrames first.
	/// </summary>
	public void changeFrameDuration(float multi)
	{
		Dictionary<string ,int[]>.KeyCollection keyColl = timeFrames.Keys;
		foreach(string key in keyColl)
		{
			int[] counts;
			this.timeFrames.TryGetValue(key, out counts);
			int[] backups;
			this.backUpTimeFrames.TryGetValue(key,out backups);
			for(int i =0,nCount = counts.Length;i<nCount;i++)
			{
				counts[i] = (int)(backups[i] * multi);
				if(counts[i] < 1)
				{
					counts[i] = 1;
				}
			}
		}
	}

	/// <summary>
	/// Copies every backup duration back into the live arrays in place, undoing
	/// changeFrameDuration.
	/// </summary>
	public void restoreFrameDuration(){
		Dictionary<string ,int[]>.KeyCollection keyColl = timeFrames.Keys;
		foreach(string key in keyColl)
		{
			int[] counts;
			this.timeFrames.TryGetValue(key, out counts);
			int[] backups;
			this.backUpTimeFrames.TryGetValue(key,out backups);
			for(int i =0,nCount = counts.Length;i<nCount;i++)
			{
				counts[i] = backups[i];
			}
		}
	}
	
	/// <summary>
	/// Looks the array up by the current sequence name only while the cache is empty, and
	/// refreshCurrentTimeArray empties it. A name missing from timeFrames leaves the cache null, so
	/// the lookup repeats on each read and currentTime falls back to 1.
	/// </summary>
	public int[] currentTimeArray{
		get{
			if (_currentTimeArray == null && currentSequence != null && timeFrames!=null) {
				timeFrames.TryGetValue(currentSequence.name, out _currentTimeArray);
			}
			return _currentTimeArray;
		}
	}

	/// <summary>
	/// Duration of the current frame in ticks. An index past the array end wraps by modulo, so
	/// frame 5 with a 4-entry array uses entry 1; an empty array gives 0.
	/// </summary>
	public int currentTime {
		get{
			if(currentTimeArray == null) {
				return 1;
			}
            int result = 0;
            int count = currentTimeArray.Length;
            if (currentFrameIndex > count-1)
            {
                if (count > 0)
                {
                    result = currentTimeArray[currentFrameIndex % count];
                }
            }
            else
            {
                result = currentTimeArray [currentFrameIndex];
            }
			
			return result;
		}
	}
	
	public bool refreshCurrentTimeArray(){
		_currentTimeArray = null; // currentTimeArray reads it again by the name of the sequence Play sets
		return timeFrames.ContainsKey (currentSequence.name);
	}
	
	public FrameSequences.Sequence currentSequence{
		get{
			return sequences[_sequenceIndex];
		}
	}
	
	public TextureRegion currentFrame{
		get{
			return (currentSequence[_frameIndex]);
		}
	}
	public int currentFrameIndex{
		get{
			return _frameIndex;
		}
	}
	
	
	public bool isLastFrame{
		get{
			return _frameIndex == currentSequence.frameCount-1;
		}
	}
	/// <summary>
	/// Steps one frame. Past the end, STAY clamps to the last frame and LOOP wraps to 0 (frameCount
	/// modulo frameCount). CheckQueueAndPlay may then switch to the next queued sequence, in which
	/// case the region returned is frame 0 of that sequence. delegateSequenceChange fires on every
	/// step.
	/// </summary>
	public TextureRegion ToNextFrame()
	{
		_frameIndex ++;
		if(_frameIndex>=currentSequence.frameCount){
			if(dics[currentSequenceName] == CAnimation.STAY){
				_frameIndex = currentSequence.frameCount-1;
				if(delegateSequenceChange != null)
					delegateSequenceChange();
			}else{
				_frameIndex = _frameIndex%currentSequence.frameCount;
				if(delegateSequenceChange != null)
					delegateSequenceChange();
			}
			CheckQueueAndPlay();
		}else{
			if(delegateSequenceChange != null)
				delegateSequenceChange();
		}
		
		return currentFrame;
	}
	
	
	/// <summary>
	/// OVERRIDE keeps queued keys and IGNORE clears them. The index is set again after the switch,
	/// so any mode starts key at frame 0. IndexOf gives -1 for an unknown name, the value
	/// ExitFrameSequence tests for, and that index goes straight to currentSequence.
	/// </summary>
	public void Play(string key, SpriteAnimation.PlayMode mode = SpriteAnimation.PlayMode.OVERRIDE)

	{
		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		switch(mode)
		{
		case SpriteAnimation.PlayMode.OVERRIDE:
			_sequenceIndex = sequences.IndexOf(key);
			_frameIndex = 0;
			break;

		case SpriteAnimation.PlayMode.IGNORE:
			_sequenceIndex = sequences.IndexOf(key);
			_frameIndex = 0;
			_queueList.Clear();
			break;
		}

		
		_sequenceIndex = sequences.IndexOf(key);
		_frameIndex = 0;
		
		sprite1.currentRegionScale = this.currentFrame.scale;
		sprite2.currentRegionScale = this.currentFrame.scale;
		
		sprite1.footX = this.currentSequence.footX;
		sprite1.footY = this.currentSequence.footY;
		sprite1.useFoot = this.currentSequence.useFoot;

		sprite1.SetImageRegion(this.currentFrame,0);
		
		
		sprite2.footX = this.currentSequence.footX;
		sprite2.footY = this.currentSequence.footY;
		sprite2.useFoot = this.currentSequence.useFoot;

		sprite2.SetImageRegion(this.currentFrame,0);

	}
	
	/// <summary>
	/// Like Play(key, mode), but starts at frameIndex1 truncated toward zero and leaves
	/// currentRegionScale unchanged. Only OVERRIDE and IGNORE set the sequence, so any other mode
	/// keeps the current one.
	/// </summary>
	public void Play(string key, float frameIndex1, int delta, SpriteAnimation.PlayMode mode = SpriteAnimation.PlayMode.OVERRIDE)
		
	{
		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		playCount = 0;
		switch(mode)
		{
		case SpriteAnimation.PlayMode.OVERRIDE:
			_sequenceIndex = sequences.IndexOf(key);
			_frameIndex = (int)frameIndex1;
			break;
			
		case SpriteAnimation.PlayMode.IGNORE:
			_sequenceIndex = sequences.IndexOf(key);
			_frameIndex = (int)frameIndex1;
			_queueList.Clear();
			break;
		}
		
		sprite1.footX = this.currentSequence.footX;
		sprite1.footY = this.currentSequence.footY;
		sprite1.useFoot = this.currentSequence.useFoot;
		sprite1.SetImageRegion(this.currentFrame,0);
		
		sprite2.footX = this.currentSequence.footX;
		sprite2.footY = this.currentSequence.footY;
		sprite2.useFoot = this.currentSequence.useFoot;
		sprite2.SetImageRegion(this.currentFrame,0);
		
	}
	
	/// <summary>
	/// Keys waiting to play. The head starts when a sequence runs past its end in ToNextFrame, or
	/// at once from PlayQueued while stopped.
	/// </summary>
	List<string> _queueList= new List<string>();
	/// <summary>
	/// Appends key times times. While stopped, the head of the queue starts at once, and that head
	/// is an older key if earlier entries are still waiting.
	/// </summary>
	public void PlayQueued(string key, int times = 1)
	{
		for(int i=0;i<times;i++)
		{
			_queueList.Add(key);
		}
		
		if(!_isPlaying)
		{
			
			Play(_queueList[0],SpriteAnimation.PlayMode.OVERRIDE);
			_queueList.RemoveAt(0);
		}
	}
	public void ClearQueue()
	{
		_queueList.Clear ();
	}
	
	public string currentSequenceName
	{
		get{
			return this.currentSequence.name;
		}
	}
	public bool isPlaying
	{
		get{
			return _isPlaying;
		}
	}
	public void Stop()
	{
		_isPlaying = false;
	}
	/// <summary>
	/// Starts the head with OVERRIDE, so the rest of the queue stays in place.
	/// </summary>
	void CheckQueueAndPlay()
	{
		if(_queueList.Count != 0)
		{
			Play(_queueList[0],SpriteAnimation.PlayMode.OVERRIDE);
			_queueList.RemoveAt(0);
		}
	}
	
	float delta = 0.2f;
	float shiness = 1.5f;
	Vector3 ZeroP = Vector3.zero;
	/// <summary>
	/// UpdateRealTimeDelta runs before the validity check, so realTimeDelta stays current even
	/// before SetTimeFrames.
	/// </summary>
	void Update () {
		if(_isIgnoreTimeScale)
		{
			UpdateRealTimeDelta();
		}
		if(checkValid()==false)
			return;
		
		
		if(_isPlaying)
		{
			if(_isIgnoreTimeScale) {
				_timeCount += realTimeDelta;
			}
			else {
				_timeCount += Time.deltaTime;
			}
			
			// Each 0.02 s becomes one tick. With _timeCount 0.05, r is 2, 0.01 carries over and
			// frameStayTime gains 2. A frame advances once frameStayTime exceeds currentTime, so a
			// duration of 2 holds a frame for 3 ticks when ticks arrive one at a time. A large
			// jump still advances only one frame.
			if(_timeCount > 0.02f) {			
				int r = (int)(_timeCount/0.02f);
				_timeCount -= r*0.02f;

				frameStayTime += r;

				if (frameStayTime > currentTime) {
					frameStayTime = 0;
				
					TextureRegion r2 = ToNextFrame();
					sprite1.SetImageRegion(r2);
					sprite2.SetImageRegion(r2);

					// While the double image is on, scale, foot and color are not re-applied, so
					// the tint from setMultiImage survives frame changes.
					if(isSecondImageOn == false){
						sprite1.currentRegionScale = r2.scale;
						sprite1.useFoot = this.currentSequence.useFoot;
						sprite1.footX = this.currentSequence.footX;
						sprite1.footY = this.currentSequence.footY;
						sprite1.SetColor(color.r,color.g,color.b,color.a);

						sprite2.currentRegionScale = r2.scale;
						sprite2.useFoot = this.currentSequence.useFoot;
						sprite2.footX = this.currentSequence.footX;
						sprite2.footY = this.currentSequence.footY;
						sprite2.SetColor(color.r,color.g,color.b,color.a);
					}
					
					if(isLastFrame)
					{
						if (delegateSequenceEnd != null) {
							delegateSequenceEnd(currentSequenceName);
						}
					}
					if (delegateSequenceSpecify != null) {
						delegateSequenceSpecify(currentSequenceName,_frameIndex);
					}
				}
			}

			// Times out on Time.deltaTime even when isIgnoreTimeScale is set, and only while
			// playing. After 0.1 s it restores _Value 1.0, hides spriteNode2, moves both sprites
			// back to local zero and redraws the current frame with the second argument Play uses.
			if(isSecondImageOn)
			{
				_twoImageTime += Time.deltaTime;
				if(_twoImageTime >= 0.1f){
					_isShowTwoImage = false;
					_isSecondImageOn = false;
					sprite1.useFoot = this.currentSequence.useFoot;
					sprite1.footX = this.currentSequence.footX;
					sprite1.footY = this.currentSequence.footY;
					sprite1.SetColor(color.r,color.g,color.b,color.a);
					sprite1.imageRegion.GetMaterial(0).SetFloat("_Value",1.0f);

					spriteNode2.SetActive(false);

					sprite2.useFoot = this.currentSequence.useFoot;
					sprite2.footX = this.currentSequence.footX;
					sprite2.footY = this.currentSequence.footY;
					sprite2.SetColor(color.r,color.g,color.b,color.a);
					sprite2.imageRegion.GetMaterial(0).SetFloat("_Value",1.0f);
					sprite1.transform.localPosition = ZeroP;
					sprite2.transform.localPosition = ZeroP;
					sprite1.SetImageRegion(this.currentFrame,0);
					sprite2.SetImageRegion(this.currentFrame,0);

				}
			}
	   	}
	}
	private Color _color = new Color(1.0f,1.0f,1.0f,1.0f);
	public Color color{
		get{
			return _color;
		}
		// While the double image is on, the new value is dropped and the stored color is applied
		// to both sprites again.
		set{
			if(isSecondImageOn == false)
				_color = value;
			if(sprite1!=null)
				sprite1.SetColor(_color.r, _color.g, _color.b,_color.a);
			if(sprite2!=null)
				sprite2.SetColor(_color.r, _color.g, _color.b,_color.a);
		}
	}

	int frameStayTime = 0;
	int interval = 2;
	/// <summary>
	/// Moves the two sprites deltaX apart in opposite directions along sprite1's right axis, tints
	/// them with color at alpha talpha and sets _Value to 1.5; Update undoes this 0.1 s later.
	/// Translate offsets add up, so a second call before the reset moves the sprites further and
	/// restarts the timer. _color is set directly, bypassing the color setter.
	/// </summary>
	public void setMultiImage(bool isSet, float deltaX , Color color,float talpha)
	{
		_color = color;
		isSecondImageOn = isSet;
		delta = deltaX;
		alpha = talpha;
		sprite1.imageRegion.GetMaterial(0).SetFloat("_Value",1.5f);
		sprite2.imageRegion.GetMaterial(0).SetFloat("_Value",1.5f);
		spriteNode2.gameObject.SetActive(true);
		Vector3 mR = sprite1.transform.right;
		sprite1.transform.Translate(mR * deltaX);
		sprite2.transform.Translate(mR * -deltaX);
		sprite1.SetColor(color.r,color.g,color.b,talpha);
		sprite2.SetColor(color.r,color.g,color.b,talpha);
		sprite1.SetImageRegion(this.currentFrame,1);
		sprite2.SetImageRegion(this.currentFrame,1);
		_twoImageTime = 0.0f;
	}

	public bool isSecondImageOn {
		get{
			return _isSecondImageOn;
		}
		set{
			_isSecondImageOn = value;
		}
	}
	
	/// <summary>
	/// Caches base.transform on first use. Position and LocalPosition go through it and keep the
	/// existing z value.
	/// </summary>
	public UnityEngine.Transform transform
	{
		get{
			if (_transform == null)
			{
				_transform = base.transform;
			}

			return _transform;
		}
	}
	
	
	public Vector2 Position
	{
		get{
			Vector3 p = transform.position;
			return new Vector2(p.x,p.y);
		}
		set{
			transform.position = new Vector3(value.x,value.y,transform.position.z);
		}
	}
	
	public Vector2 LocalPosition
	{
		get{
			Vector3 p = transform.localPosition;
			return new Vector2(p.x,p.y);
		}
		set{
			transform.localPosition = new Vector3(value.x,value.y,transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Looked up on first use. A missing component gives null, so the lookup repeats on each read;
	/// touchableObject works the same way.
	/// </summary>
	public Rectangle rectangle
	{
		get{
			
			if(_rectangle == null)
			{
				_rectangle = GetComponent<Rectangle>();
			}
			return _rectangle;
		}
	}
	
	public int sequenceIndex
	{
		get{
			return _sequenceIndex;
		}
	}
	
	public TouchableObject touchableObject
	{
		get{
			if (_touchobject == null)
			{
				_touchobject = GetComponent<TouchableObject>();
			}
			
			return _touchobject;
		}
	}
	
	void OnDrawGizmosSelected() {
		
		
	}
}
