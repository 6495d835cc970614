/*
 * Provides RandomArrayGen, which picks an entry at random according to per-entry probabilities.
 * Each source becomes a list of RandomItem intervals [lowerSum, higherSum) laid end to end on
 * 0..1. generate draws a float in that range and returns the index of the item whose interval
 * holds it. dataType selects how refineItem builds the intervals: percentages (PROPERTY), [index,
 * percent] pairs (INDEX), ready-made sums from a list of T (INDEXED_LIST), or raw weights
 * normalised to 1 (UN_INDEXED_ARRAY_WEIGHT). The reset overloads switch the source and mode, then
 * rebuild the intervals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/**
 * 数学工具
 * */
public class MathUtil
{
	
	public MathUtil ()
	{
	}
	
}

/// <summary>
/// Delegate that maps an AbsGameObject to a float.
/// </summary>
public delegate float AbsGameObjectFilter (AbsGameObject obj);


public class RandomArrayGen<T> where T : RandomGenInterface
{
		
	
		public  const int INDEX = 0;
		public  const int PROPERTY = 1;
		
		
		/// <summary>
		/// Returned by generate when no interval holds the draw.
		/// </summary>
		public const int ILLEGAL = -1;
		
		public const int INDEXED_ARRAY = 0;
		public const int UN_INDEXED_ARRAY = 1;
		//从概率变为等权重
		public const int INDEXED_LIST = 2;
		
		public const int UN_INDEXED_ARRAY_WEIGHT =3;
		
		public int[][] indexdArray;//indexdArray[x][0]对应的是序数和[x][1]对应的是概率值
		public List<RandomItem> list;
			
			
		public bool isLegal;
		
		public int size ;//数组的大小
		public int[] array;
		/// <summary>
		/// Decides how refineItem reads its input; both constructors use PROPERTY.
		/// </summary>
		public int dataType = PROPERTY;
		
		/// <summary>
		/// List position of the last pick, which differs from the returned index in INDEX and
		/// INDEXED_LIST modes.
		/// </summary>
		public int createPosition;
		public List<T> listedArray;
		
		
	public RandomArrayGen (int[] array)
	{
			this.array = array;
			init ();
	}
		
		public RandomArrayGen ()
		{	
			// This default gives entry 0 the whole range [0,1) and entry 1 the empty range [1,1).
			int[] array = {100,0};
			this.array = array;
			init ();
		}

		/// <summary>
		/// Creates one RandomItem per array entry; an empty array leaves isLegal false and the list
		/// empty.
		/// </summary>
		public void init ()
		{
			
			
				isLegal = false;
				
				list = new List<RandomItem>();
				size = array.Length;
				
				if(size>0)
				{
						isLegal =true;
						
						for(int i=0;i<size;i++)
						{
							
							RandomItem item = new RandomItem();
							list.Add(item);
						}
			
						refineItem();
				}
			
		}
		public void refineItem ()
		{
				float sum = 0;
		
				switch (dataType) {
				case PROPERTY:
		
						for (int i=0; i<size; i++) {
								RandomItem item = list[i];
								// Values are percents, so {30,70} gives [0,0.3) and [0.3,1.0); if
								// they sum below 100, draws above the sum return ILLEGAL.
								item.property = array [i] / 100f;
						
								item.lowerSum = sum;					
								sum += item.property;
								item.higherSum = sum;
								item.index = i;
						}
						break;
				
				case INDEX:
						for (int i=0; i<size; i++) {
								RandomItem item = list[i];
								item.property = indexdArray [i][1] / 100f;
						
								item.lowerSum = sum;					
								sum += item.property;
								item.higherSum = sum;
								// The returned index comes from each pair's first element, so
								// {{5,40},{9,60}} yields 5 for draws below 0.4 and 9 otherwise.
								item.index = indexdArray [i] [0];
						}
						break;
				case INDEXED_LIST:
						for (int i=0; i<size; i++) {
								RandomItem item = list[i];
								T tElement = listedArray[i];
								
								// Intervals are taken from the elements as given, and property is
								// left unset.
								item.lowerSum=tElement.getLowerSum();
								item.higherSum = tElement.getHigherSum();
								item.index = tElement.getType();
					
						
						}
						break;
				case UN_INDEXED_ARRAY_WEIGHT:
						float fullWeight = 0.0f;
						
						for(int j=0;j<size;j++)
						{
							RandomItem item = list[j];
							item.property = array[j];
							
							fullWeight += item.property;
						}
						
						if (fullWeight > 0.001f) {
							for (int i=0; i<size; i++) {
								RandomItem item = list[i];
								
								// Weights {1,3} become 0.25 and 0.75, giving [0,0.25) and
								// [0.25,1.0).
								item.property = item.property / (fullWeight * 1.0f);
						
								item.lowerSum = sum;					
								sum += item.property;
								item.higherSum = sum;
								item.index = i;
							}
							
							
						}
						else
						{
							// With no usable weight, the intervals keep whatever bounds they had
							// before.
							Debug.LogError("fullWegiht<0.001f");
						}
						break;
						
				}
				
					
		}
		
		public int generate()
		{
				if (isLegal) {
						
						float result = UnityEngine.Random.Range(0.0f,1.0f);
						
						for (int i=0; i<size; i++) {
								// Items are checked in list order, and the first interval holding
								// the draw wins.
								if (list [i].contains (result)) {
									createPosition = i;
									return list [i].index;
								}
						}
				}
			
				return ILLEGAL;
		}
		
		public void reset (int[] array)
		{
				this.array = array;						
				dataType = PROPERTY;
				// size, not list.Count, bounds the active items: the list only grows, so extra
				// items left from a longer earlier input are ignored.
				size = array.Length;
		
				// This only ever sets isLegal to true; an empty array leaves the earlier value.
				if (size > 0) {
						isLegal = true;						
				}
				
				
				if(size>list.Count)
				{
					
						int more = size - list.Count;
						for(int i=0;i<more;i++)
						{
							
							RandomItem item = new RandomItem();
							list.Add(item);
						}
				}
				
				refineItem ();
		}
		
		public void resetWithWeight(int[] array)
		{
				this.array = array;						
				dataType = UN_INDEXED_ARRAY_WEIGHT;
				size = array.Length;
		
				if (size > 0) {
						isLegal = true;						
				}
				else
				{
						Debug.LogError("size<=0");
				}
				
				
				if(size>list.Count)
				{
					
						int more = size - list.Count;
						for(int i=0;i<more;i++)
						{
							
							RandomItem item = new RandomItem();
							list.Add(item);
						}
				}
				
				refineItem ();
		}
		
		public void reset (int[][] array)
		{
				indexdArray = array;						
				dataType = INDEX;
				size = array.Length;
		
				if (size > 0) {
						isLegal = true;						
				}
				
				if(size>list.Count)
				{
						int more = size - list.Count;
						for(int i=0;i<more;i++)
						{
							
							RandomItem item = new RandomItem();
							list.Add(item);
						}
				}
				
				refineItem ();
		}
		public void reset (List<T> rlist)
		{
				listedArray = rlist;						
				dataType = INDEXED_LIST;
				size = rlist.Count;
		
				if (size > 0) {
						isLegal = true;						
				}
				
				
				if(size>list.Count)
				{
						int more = size - list.Count;
						for(int i=0;i<more;i++)
						{
							
							RandomItem item = new RandomItem();
							list.Add(item);
						}
				}
				
				refineItem ();
		}
		

		
		
		
}

/// <summary>
/// A RandomGenInterface implementation whose sums are all 0, so its interval [0,0) never holds a
/// draw.
/// </summary>
public class NoUse:RandomGenInterface
{
	
	
	public float getHigherSum(float progress)
	{
		return 0;
	}
	public int getType()
	{
		return 0;
	}
	public void setLowerSum(float percent)
	{
		
	}

	public float getLowerSum()
	{
		return 0;
	}
	public float getHigherSum()
	{
		return 0;
	}
}

/// <summary>
/// One interval of the cumulative distribution, with the index it stands for.
/// </summary>
public class RandomItem {
	
	public float property;//概率
	public float lowerSum;
	public float higherSum;
	public int index;
	
	/// <summary>
	/// Sets higherSum to property, with lowerSum 0 and index -1.
	/// </summary>
	public RandomItem (int property)
	{			
			this.property = property;
			this.lowerSum = 0;	
			this.higherSum = lowerSum + property;
			this.index = -1;
			
	}
	
	public RandomItem ()
	{
	}
	
	public bool contains (float random)
	{
			// The interval is half-open, so a draw equal to higherSum belongs to the next item.
			if (lowerSum <= random && random < higherSum) {
					return true;
			}
			return false;
	}
	
	public string toString ()
	{
			return "index:" + index + "proper:" + property + 	" l:" + lowerSum + " h:" + higherSum;
	}
}
