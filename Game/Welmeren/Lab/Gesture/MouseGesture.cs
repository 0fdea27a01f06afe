using System;
using System.Collections.Generic;

namespace Welmeren.Lab.Gesture
{
	/// <summary>
	/// Turns a stroke of screen points (y down) into directions '0' (right) to '7', clockwise by 45
	/// degrees, and reports the registered move nearest to it. The cost of a move is its edit distance
	/// to the stroke, where a stroke direction costs its angle to the move's direction and each move
	/// direction must be drawn; it is scaled so that 0 is a perfect match.
	/// </summary>
	public class MouseGesture
	{
		public delegate void GestureMatchDelegate(MouseGestureEventArgs args);
		public delegate void GestureNoMatchDelegate();

		public event GestureMatchDelegate GestureMatchEvent;
		public event GestureNoMatchDelegate GestureNoMatchEvent;

		const int kSectors = 8;
		// Captured points closer than this (in pixels) to the last kept point are skipped.
		const int kMinPointDistance = 10;
		// Fiability of a stroke whose directions are all one sector (45 degrees) off the move; a match
		// must stay under it.
		const int kWorstFiability = 20;
		// A move direction must be drawn for at least 1/kShare of its even share of the stroke.
		const int kShare = 3;

		public void Init()
		{
			m_Gestures.Clear();
			m_Moves.Clear();
			m_Points.Clear();
			m_Rect = null;
		}

		public void AddGesture(string present, string move, MatchHandler.matchHandler handler)
		{
			int[] moves = new int[move.Length];
			for(int i = 0; i < move.Length; ++i) {
				moves[i] = move[i] - '0';
			}
			m_Gestures.Add(new GestureProperties(present, moves, handler));
		}

		public void StartCapture(int x, int y)
		{
			m_Moves.Clear();
			m_Points.Clear();
			m_Points.Add(new Point(x, y));
			m_Rect = new GenericRect(x, x, y, y);
		}

		public void Capturing(int x, int y)
		{
			Point last = m_Points[m_Points.Count - 1];
			int dx = x - last.X;
			int dy = y - last.Y;
			int distance = (int)Math.Sqrt(dx * dx + dy * dy);
			if(distance < kMinPointDistance) {
				return;
			}
			// A long jump between two captures counts once for each minimum distance it covers.
			int direction = (int)Math.Round(Math.Atan2(dy, dx) * kSectors / (2 * Math.PI));
			direction = (direction + kSectors) % kSectors;
			for(int i = distance / kMinPointDistance; i > 0; --i) {
				m_Moves.Add(direction);
			}
			m_Points.Add(new Point(x, y));
			m_Rect.MinX = Math.Min(m_Rect.MinX, x);
			m_Rect.MaxX = Math.Max(m_Rect.MaxX, x);
			m_Rect.MinY = Math.Min(m_Rect.MinY, y);
			m_Rect.MaxY = Math.Max(m_Rect.MaxY, y);
		}

		public void StopCapture()
		{
			GestureInfos best = null;
			if(m_Rect != null && m_Moves.Count > 0) {
				GestureData data = new GestureData(m_Moves.ToArray(), m_Points.ToArray(),
					m_Points[m_Points.Count - 1],
					new Rectangle(m_Rect.MinX, m_Rect.MinY, m_Rect.MaxX - m_Rect.MinX, m_Rect.MaxY - m_Rect.MinY));
				foreach(var gesture in m_Gestures) {
					GestureInfos infos = new GestureInfos(data);
					infos.Present = gesture.Present;
					infos.Cost = Cost(data.Moves, gesture.Moves);
					if(gesture.match != null) {
						infos.Cost = gesture.match(infos);
					}
					if(best == null || infos.Cost < best.Cost) {
						best = infos;
					}
				}
			}
			m_Rect = null;

			if(best != null && best.Cost < kWorstFiability) {
				if(GestureMatchEvent != null) {
					MouseGestureEventArgs args = new MouseGestureEventArgs();
					args.Present = best.Present;
					args.Fiability = best.Cost;
					GestureMatchEvent(args);
				}
			} else if(GestureNoMatchEvent != null) {
				GestureNoMatchEvent();
			}
		}

		static int Angle(int a, int b)
		{
			int d = Math.Abs(a - b) % kSectors;
			return Math.Min(d, kSectors - d);
		}

		/// <summary>
		/// Edit distance of the stroke to the move: the stroke is cut into one run per move direction,
		/// each stroke direction costing its angle to its run's direction; a run must hold a real share
		/// of the stroke within a sector of its direction. The mean angle in sectors times kWorstFiability.
		/// </summary>
		static int Cost(int[] stroke, int[] move)
		{
			int n = stroke.Length;
			int k = move.Length;
			if(k == 0) {
				return int.MaxValue;
			}
			int share = Math.Max(1, n / (kShare * k));
			int[,] d = new int[n + 1, k + 1];
			for(int i = 1; i <= n; ++i) {
				d[i, 0] = int.MaxValue / 2;
			}
			for(int j = 1; j <= k; ++j) {
				for(int i = 0; i <= n; ++i) {
					// The run of stroke directions s..i-1 draws move direction j-1.
					d[i, j] = int.MaxValue / 2;
					int cost = 0, drawn = 0;
					for(int s = i - 1; s >= 0; --s) {
						int angle = Angle(stroke[s], move[j - 1]);
						cost += angle * k;
						drawn += angle <= 1 ? 1 : 0;
						if(drawn >= share) {
							d[i, j] = Math.Min(d[i, j], d[s, j - 1] + cost);
						}
					}
				}
			}
			return (int)Math.Min(int.MaxValue, Math.Round((double)d[n, k] * kWorstFiability / (n * k)));
		}

		List<GestureProperties> m_Gestures = new List<GestureProperties>();
		List<int> m_Moves = new List<int>();
		List<Point> m_Points = new List<Point>();
		GenericRect m_Rect;
	}
}
