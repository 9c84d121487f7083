using System;

[Serializable]
public struct Point {
	public int x;
	public int y;
	public int h;
	public int ID;
	public Directions dir;
	
	public Point(int x, int y, int h = 0, int ID = 0, Directions dir = Directions.North) {
		this.x = x;
		this.y = y;
		this.h = h;
		this.ID = ID;
		this.dir = dir;
	}

	public override bool Equals(object obj) {
		if (obj is Point) {
			Point point = (Point)obj;
			return (this.x == point.x && this.y == point.y);
		}
		return false;
	}
	
	public bool Equals(Point p) {
		return (this.x == p.x && this.y == p.y);
	}

	public override int GetHashCode() {
		// XOR makes (1,2) and (2,1) share the hash 3, but equality still tells them apart.
		return (x ^ y);
	}

	public static Point operator + (Point a, Point b) {
		Point result = new Point(a.x + b.x, a.y + b.y);
		return result;
	}

	public static Point operator - (Point p1, Point p2) {
		Point p3 = new Point(p1.x - p2.x, p1.y - p2.y);
		return p3;
	}

	public static bool operator == (Point a, Point b) {
		return (a.x == b.x && a.y == b.y);
	}

	public static bool operator != (Point a, Point b) {
		return !(a == b);
	}
}
