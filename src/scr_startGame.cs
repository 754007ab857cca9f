using UnityEngine;
using UnityEngine.UI;

public class scr_startGame : MonoBehaviour {
    //Variable que selecciona el controlador de juego con el nombra correspondiente
    private GameObject objGameController;
    //Variable que selecciona el objeto maestro con el nombre correspondiente
    private GameObject objMaster;

    //obtener la posición inicial durante el inicio del juego.
    private Vector3 posiciónInicial;
    //variable "despuesTodo" para poner la bola exactamente en y = 3.5
    [HideInInspector]
    public bool ajustedY = false;

    //Mantener el botón panel durante la entrada del botón.
    private float timingStartGame = 0;

    //variable para obtener la posición x del mouse (se puede usar en cualquier momento)
    private Vector3 mousePosition;
    //posición del mouse al final
    private Vector3 mousePositionEnd;
    //posición del mouse cuando se pulsa en el botón
    private Vector3 mousePosIniGame;

    private bool rescaletDone = false;

    // Use this for initialization
    void Start () {

        objGameController = GameObject.Find("obj_gameController");
        objMaster = GameObject.Find("obj_master");
        
    }

    //si está el mouse sobre la bola
    void OnMouseOver()
    {
        //consultar la posición mouse con la función Input.mousePosition y convertido con .WorldPoint a mundo
        mousePositionEnd = Input.mousePosition;
        mousePositionEnd = Camera.main.ScreenToWorldPoint(mousePositionEnd);
        //si se presiona el boton izquierdo
        if (Input.GetMouseButtonDown(0))
        {
            mousePosIniGame = Input.mousePosition;
            mousePosIniGame = Camera.main.ScreenToWorldPoint(mousePosIniGame);
        }
        if (Input.GetMouseButton(0))
        {
            timingStartGame += Time.deltaTime;
        } else
        {
            if(timingStartGame <= 1 && timingStartGame > 0)
            {
                if (Mathf.Abs(transform.position.x) < 0.8f 
                    && mousePositionEnd.x > mousePosIniGame.x - 0.3f && mousePositionEnd.x < mousePosIniGame.x + 0.3f
                    && mousePositionEnd.y > mousePosIniGame.y - 0.3f && mousePositionEnd.y < mousePosIniGame.y + 0.3f
                    && !GetComponent<scr_chooseBall>().locked
                    && !objGameController.GetComponent<scr_gameController>().runningGame) {
                    
                    objGameController.GetComponent<scr_gameController>().choosedBall = GetComponent<scr_chooseBall>().positionInArray;
                    objGameController.GetComponent<scr_gameController>().startGame();
                }
            }

            timingStartGame = 0;


        }
    }

    //Si no está el mouse sobre la bola
    void OnMouseExit()
    {
        timingStartGame = 0;
    }

    // Update is called once per frame
    void Update () {


        if (objGameController.GetComponent<scr_gameController>().startingGame &&
            !(objGameController.GetComponent<scr_gameController>().runningGame) &&
            objMaster.GetComponent<scr_master>().movedBall == GetComponent<scr_chooseBall>().positionInArray)
        {


            posiciónInicial = GameObject.Find("obj_posiciónInicial").transform.position;

            //variables para retornar a la posición inicial vertical y horixontal
            float posXRe;
            var posYRe = Mathf.Lerp(transform.position.y, posiciónInicial.y, 0.08f);

            if (posYRe < 3)
            {
                if (GetComponent<scr_ballMov>().dir == 0)
                {
                    posXRe = Mathf.Lerp(transform.position.x, posiciónInicial.x, 0.04f);

                } else
                {
                    posXRe = transform.position.x;
                //Si ya hizo la coreografía de salida entonces comenzar el juego
                    objGameController.GetComponent<scr_gameController>().runningGame = true;
                }
            } else
            {
                posXRe = 0;
            }
            

            



            transform.position = new Vector3(posXRe, posYRe, 0);

        }

        if (objGameController.GetComponent<scr_gameController>().startingGame && !rescaletDone && objMaster.GetComponent<scr_master>().movedBall == GetComponent<scr_chooseBall>().positionInArray) {
            transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f), transform.localScale,0.91f);

            if (transform.localScale == new Vector3(0.1f,0.1f,0.1f)) {
                rescaletDone = true;
            }

        }



    }
}
