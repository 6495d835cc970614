/*
 * Stores one frame's outline as up to three FPath parts, created according to the type constant.
 * Parts that the type excludes stay null, so callers must check type before using head or shield.
 */
using UnityEngine;


public class SingleBorder {
    public const int BORD_HEAD_BODY_SHIELD = 0;
    public const int BORD_HEAD_BODY = 1;
    public const int BORD_BODY = 2;

    public FPath head;
    public FPath body;
    public FPath shield;
	public string borderName;
    public int type = -1;
    public SingleBorder(int type, string borderName) {
        switch (type) {
            case BORD_BODY:
                body = new FPath();
                break;
            case BORD_HEAD_BODY:
                head = new FPath();
                body = new FPath();
                break;
            case BORD_HEAD_BODY_SHIELD:
                head = new FPath();
                body = new FPath();
                shield = new FPath();
                break;
        }
		this.borderName = borderName;
        this.type = type;
    }
    /// <summary>
    /// Returns the plain average of the head points, with no randomness involved.
    /// </summary>
    public Vector2 getRandomHead() {
        int L = head.Length();
        Vector2 v = Vector2.zero;
		for(int i = 0 ; i < L ; i ++) {
			v += head.Get(i);
		}
        v /= L;
        return v;
    }

    public Vector2 getRandomBody() {


        int L = body.Length();
        Vector2 ve = Vector2.zero;
		for(int i = 0 ; i < L ; i ++) {
			ve += body.Get(i);
		}

		ve /= L;
		// Jitters the body average on each axis by up to a quarter of its distance to one randomly
		// chosen body point. For example, centroid (10,10) and chosen point (18,10) give dis 2, so
		// x and y each move within [-2, 2].
		int random = UnityEngine.Random.Range(0, L);
		float dis = Vector2.Distance(body.Get(random), ve);
		dis /= 4;
		ve.x += UnityEngine.Random.Range(-dis, dis);
		ve.y += UnityEngine.Random.Range(-dis, dis);
        return ve;
    }


    public void addHeadPoints(float x, float y) {
        head.Add(x, y);
    }

    public void addBodyPoints(float x, float y) {

    }

    public void addShieldPoints() {
        
    }
}
