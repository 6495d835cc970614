using UnityEngine;

/** 线段
 */
public class Line
{
    private Vector2 _point1;
    private Vector2 _point2;
    /** A */
    public float A;
    /** B */
    public float B;
    /** C */
    public float C;

    public Line()
    {
        _point1 = new Vector2();
        _point2 = new Vector2();
        A = 0;
        B = 0;
        C = 0;
    }

    /** 
     * @param point1 第一个顶点
     * @param point2 第二个顶点
     */
    public Line(Vector2 point1, Vector2 point2)
    {
        _point1 = new Vector2();
        _point2 = new Vector2();
        A = 0;
        B = 0;
        C = 0;
        Set(point1, point2);
    }

    /** 
     * @param x1 第一个顶点的x坐标
     * @param y1 第一个顶点的y坐标
     * @param x2 第二个顶点的x坐标
     * @param y2 第二个顶点的y坐标
     */
    public Line(float x1, float y1, float x2, float y2)
    {
        _point1 = new Vector2();
        _point2 = new Vector2();
        A = 0;
        B = 0;
        C = 0;
        Set(x1, y1, x2, y2);
    }

    /** 拷贝
     * @param line 被拷贝的线段
     */
    public Line(Line line)
    {
        _point1 = new Vector2();
        _point2 = new Vector2();
        A = 0;
        B = 0;
        C = 0;
        Set(line);
    }

    /** 设置数据
     * @param p1 第一个顶点
     * @param p2 第二个顶点
     */
    public void Set(Vector2 p1, Vector2 p2)
    {
        _point1.x = p1.x;
        _point1.y = p1.y;
        _point2.x = p2.x;
        _point2.y = p2.y;
        calABC();
    }

    /** 设置数据
     * @param x1 第一个顶点的x坐标
     * @param y1 第一个顶点的y坐标
     * @param x2 第二个顶点的x坐标
     * @param y2 第二个顶点的y坐标
     */
    public void Set(float x1, float y1, float x2, float y2)
    {
        _point1.x = x1;
        _point1.y = y1;
        _point2.x = x2;
        _point2.y = y2;
        calABC();
    }


    /** 设置数据
     * @param line 待赋值的对象
     */
    public void Set(Line line)
    {
        _point1.Set(line._point1.x, line._point1.y);
        _point2.Set(line._point2.x, line._point2.y);

        A = line.A;
        B = line.B;
        C = line.C;
    }

    /** 计算ABC的参数 */
    private void calABC()
    {
        A = _point2.y - _point1.y;
        B = _point1.x - _point2.x;
        C = _point2.x * _point1.y - _point1.x * _point2.y;
    }

    /** 让线段平移某个量
     * @param x 偏移x
     * @param y 偏移y
     */
    public void offset(float x, float y)
    {
        _point1.x += x;
        _point1.y += y;
        _point2.x += x;
        _point2.y += y;
        calABC();
    }

    /** 让线段成为空 */
    public void setEmpty()
    {
        Set(0, 0, 0, 0);
    }

    /** 获得线段长
     * @return 线段长
     */
    public float Length()
    {
        return Mathf.Sqrt(
            (_point2.x - _point1.x) * (_point2.x - _point1.x) + (_point2.y - _point1.y) * (_point2.y - _point1.y));
    }

    /** 获得线段角度
     * @return 角度
     */
    public float degree()
    {
        var ax = _point2.x - _point1.x;
        var ay = _point2.y - _point1.y;
        return Mathf.Acos(ax/ Mathf.Sqrt(ax * ax + ay * ay));
    }

    /** 已知x坐标求y坐标
     * @param x x坐标
     * @return 对应x的y
     */
    public float caly(float x)
    {
        return -(A * x + C) / B;
    }

    /** 获得第一个顶点 */
    public Vector2 getPoint1()
    {
        return _point1;
    }

    /** 获得第二个顶点 */
    public Vector2 getPoint2()
    {
        return _point2;
    }

    public void debug()
    {
        Debug.Log("point1:"+_point1.x+":"+_point1.y);
        Debug.Log("point2:"+_point2.x+":"+_point2.y);
    }
}
