/*
 * Plain data types for gesture recognition: integer points and rectangles, and a recorded gesture
 * made of move codes, sampled points, a last point and bounds. GestureInfos wraps a gesture with a
 * cost and a Present string. GestureProperties pairs a Present string and a move sequence with a
 * matchHandler delegate. MouseGestureEventArgs carries Present and Fiability. None of these types
 * holds logic beyond construction and property access.
 */
using System;

namespace Welmeren.Lab.Gesture
{
	/// <summary>
	/// Stores bounds as min/max pairs; the constructor takes minx, maxx, miny, maxy in that order,
	/// unlike Rectangle.
	/// </summary>
	class GenericRect
	{
		public GenericRect(int minx, int maxx, int miny, int maxy)
		{
			MinX = minx;
			MaxX = maxx;
			MinY = miny;
			MaxY = maxy;
		}

		public int MinX { get; set; }
		public int MaxX { get; set; }
		public int MinY { get; set; }
		public int MaxY { get; set; }
	}

	public class Point
	{
	    public int X;
	    public int Y;
		
		public Point(int _x, int _y)
		{
			X = _x;
			Y = _y;
		}
	}

	public class Rectangle
	{
		public int Left;
		public int Right;
		public int Top;
		public int Bottom;

		/// <summary>
		/// Turns an origin and size into edges: Rectangle(10, 20, 30, 40) gives Left 10, Right 40,
		/// Top 20 and Bottom 60.
		/// </summary>
		public Rectangle(int _x, int _y, int _width, int _height)
		{
			Left = _x;
			Right = _x + _width;
			Top = _y;
			Bottom = _y + _height;
		}
	}

	public class GestureData
	{
		int[] moves;
		Point[] points;
		Point lastPoint;
		Rectangle rect;
	
		/// <summary>
		/// Keeps references to the given arrays and points, so later changes made through them are
		/// seen here.
		/// </summary>
		public GestureData(int [] moves,
			 Point[] points,
			 Point lastPoint,
			 Rectangle rect)
		{
			this.moves = moves;
			this.points = points;
			this.lastPoint = lastPoint;
			this.rect = rect;
		}
			
		public int [] Moves { 
			get { return moves; } 
			set { moves = value; } 
		}
		
		public Point[] Points { 
			get { return points; } 
			set { points = value; } 
		}
		
		public Point LastPoint { 
			get { return lastPoint; } 
			set { lastPoint = value; } 
		}
		
		public Rectangle Rect {
			get { return rect; }
			set { rect = value; } 
		}
		
	}
	
	public class GestureInfos
	{
		int cost;
		GestureData data;
		string present;

		/// <summary>
		/// Only the gesture is set; Cost starts at 0 and Present at null until they are assigned.
		/// </summary>
		public GestureInfos(GestureData data)
		{
			this.data = data;
		}
		
		public string Present { 
			get { return present; }
			set { present = value; } 
		}
			
		public GestureData Data { 
			get { return data; }
			set { data = value; } 
		}
			
		public int Cost { 
			get { return cost; }
			set { cost = value; }
		}
		
	}

	class GestureProperties
	{
		string present;
		int [] moves;
		MatchHandler.matchHandler handler;
		
		public GestureProperties(string present,
			int [] moves,
			MatchHandler.matchHandler handler)
		{
			this.present = present;
			this.moves = moves;
			this.handler = handler;
		}
			
		public string Present {
			get { return present; }
			set { present = value; } 
		}

		public int [] Moves {
			get { return moves; }
			set { moves = value; } 
		}
		
		public MatchHandler.matchHandler match {
			get { return handler; }
			set { handler = value; } 
		}
			
	}

	public class MatchHandler
	{
		/// <summary>
		/// A match callback receives the gesture info and returns an int.
		/// </summary>
		public delegate int matchHandler (GestureInfos infos);
	}

	public class MouseGestureEventArgs : EventArgs
	{ 
		public string Present { get; set; }
		public int Fiability { get; set; }
	}
}
