using UnityEngine;

public class ShowError : MonoBehaviour {
    public GameObject goTarget;
    public Renderer rend;


    // Update is called once per frame
    void Update () {
        PositionArrow();
	}
    private void Start()
    {
        rend = GetComponent<Renderer>();
    }

    private void PositionArrow()
    {
        // The arrow stays hidden unless both early returns below are passed.
        rend.enabled = false; //başta görünmez yapa

        Vector3 viewportPoint = Camera.main.WorldToViewportPoint(goTarget.transform.position);

        // Viewport z is the distance in front of the camera. Targets behind it or too close get no
        // arrow.
        if (viewportPoint.z < Camera.main.nearClipPlane) //Eğer terorist kameranın clip plane alanından küçükse
        {
            return; //bir işlem yapma
        }
        if (viewportPoint.x >= 0 && viewportPoint.x <= 1 //Eğer teroristin x ve y konumu 0 ile 1 arasındaysa yani ekranın içindeyse
            && viewportPoint.y >= 0 && viewportPoint.y <= 1)
        {
            return; //bir işlem yapma
        }

        rend.enabled = true; //Ekranın içinde değilse, yani dışındaysa image aktif olsun.

        // This shifts the origin to the screen centre, so the angle is measured from the middle.
        viewportPoint.x -= 0.5f;
        viewportPoint.y -= 0.5f;
        viewportPoint.z = 0; //z konumunu 0 yaptık

        // Atan2(x, y) is measured clockwise from straight up. A target to the right gives 90
        // degrees, which becomes a z rotation of -90.
        float angle = Mathf.Atan2(viewportPoint.x, viewportPoint.y); 
        transform.localEulerAngles = new Vector3(0, 0, -angle * Mathf.Rad2Deg); //rotasyonunu terrorist imagine yani target a göre hesapladık

        // This puts the arrow on a circle of radius 0.5 around the centre. Right gives (1, 0.5) on
        // the edge, and screen corners are never reached.
        viewportPoint.x = 0.5f * Mathf.Sin(angle) + 0.5f; // imagenın x konumunu üstteki whilede target(terörist)e göre hesaplamıştık şimdi ekranın dışında olduğunda ekranda ki konumunu hesapladık.
        viewportPoint.y = 0.5f * Mathf.Cos(angle) + 0.5f;
        // Placing the arrow just beyond the near clip plane keeps it from being clipped.
        viewportPoint.z = Camera.main.nearClipPlane + 0.01f;
        transform.position = Camera.main.ViewportToWorldPoint(viewportPoint); //bulduğu x ve y konumunda imageyı ekranda oluşturduk.
    }
}
