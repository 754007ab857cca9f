using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class scr_chooseBall : MonoBehaviour {
    //Variable que selecciona el controlador de juego con el nombra correspondiente
    private GameObject objGameController;
    //Variable que selecciona el objeto maestro con el nombre correspondiente
    private GameObject objMaster;

    //Usar si el mouse está sobre la bola para seleccionar
    bool over = false;
    // Empezar a mover
    bool moving = false;
    //movido
    bool moved = false;

    //variable para obtener la posición x del mouse (se puede usar en cualquier momento)
    private Vector3 mousePosition;
    //Distance position entre mouse y bola según el punto en el Collider que agarre la bola
    private Vector3 distancePosition;


    //Posición que tiene que ocupar en la lista de archivos que se va a mover a "Player"
    int ballPos;

    //Los nombres de las bolas del juego en su orden.
    //ésta propiedad se toma de la clase "scr_master" en la función Start()
    [HideInInspector]
    public string[] ballsOrderArray;

    //posición en la que está la bola en la la lista de objetos de orden 
    //ésta propiedad se asigna en la función Start()
    public int positionInArray;

    //obtener la bola anterior para acomodar la posición entre las dos.
    public GameObject ballBefore;
    //obtener la bola siguiente para acomodar la posición entre las dos.
    public GameObject ballAfter;

    //escala de la distancia entre bolas
    private float distanceBetweenBalls;

    //Variable para acomodar la distancia entre les bolas y cuando se empieza el juego
    private float bottomEdgeToStartGame;
    private bool loadingGameLocal;

    //Limitar el arrastre de la bola antes de empezar el juego
    private float topEdge;


    //estructura para el paso de las bolas entre puntos y tiempos.

    public int pointsToUnlock;
    public float timeToUnlock;
    
    //bool para detectar si está bloqueado o no
    [HideInInspector]
    public bool locked;

    //Apoyar la función de destruir las bolas
    private int lastBallOnScreen;

    bool release = true;

    //distancia de la posición del mouse con la primer posición del objeto bola
    private bool varCalculateDisPos = true;

    private float edgeAutoQuit = 0.3f;
    private float slowMoVel = 0.09f;

    //moviendo desde "moved" hasta el centro.
    private bool actNextOnes = true;


    // Use this for initialization
    void Start () {
        //Asignar el controlador del juego a la variable por el nombre que le puse.
        objGameController = GameObject.Find("obj_gameController");

        objMaster = GameObject.Find("obj_master");

        ballsOrderArray = objMaster.GetComponent<scr_master>().ballsOrderNames;
        positionInArray = Array.IndexOf(ballsOrderArray,gameObject.name);

        getBallsNext();

        distanceBetweenBalls = objMaster.GetComponent<scr_master>().distanceBetweenBalls;
        bottomEdgeToStartGame = objGameController.GetComponent<scr_gameController>().bottomEdgeToStartGame;
        loadingGameLocal = objGameController.GetComponent<scr_gameController>().loadingGame;

        /*
         * Hacer dependientes del tiempo y de los puntos donde a cada bola le toca desbloquearse.
         * Si la bola está desbloqueada entonces "locked" será "false"
         * 
         * ~~~~~
         * Primer cuarto de las bolas: de 0 hasta 4/10 del límite.
         * Hasta la mitad: de 4/10 hasta 7/10 del límite.
         * Hasta tres cuartos: de 7/10 hasta 9/10 del límite.
         * El resto: de 9/10 hasta el límite.
         */

        if (positionInArray != 0 && positionInArray != ballsOrderArray.Length - 1)
        {

            //Primer cuarta parte de las bolas en la lista de forma ascendente.
            if (positionInArray <= (ballsOrderArray.Length/4) + 1)
            {
                int limitUnlockPointsTimesX0 = 0; //"x" en la formula fx0 (mínimo de la variable en este caso Cero)
                int limitUnlockPointsTimesX1 = (4 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (máximo de la variable)
                int limitBallreachX1 = ballsOrderArray.Length/4; //la variable en la función fx1
                int limitBallreachX0 = 0; //la variable en la función fx0

                //En esta parte de la función hacer la linealización con el primer cuarto de las bolas, en este caso 25% o 4/10.
                pointsToUnlock = (limitUnlockPointsTimesX1 - limitUnlockPointsTimesX0) * (positionInArray - limitBallreachX0) / (limitBallreachX1 - limitBallreachX0) + limitUnlockPointsTimesX0;


                float limitUnlockBallTimerX0 = 0;
                float limitUnlockBallTimerX1 = (4 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f;
                float limitBallTimerX1 = ballsOrderArray.Length / 4;
                float limitBallTimerX0 = 0;

                timeToUnlock = ((limitUnlockBallTimerX1 - limitUnlockBallTimerX0) / (limitBallTimerX1 - limitBallTimerX0)) * (positionInArray - limitBallTimerX0) + limitUnlockBallTimerX0;

            } else if (positionInArray <= (ballsOrderArray.Length/2) + 2)
            {

                int limitUnlockPointsTimesX0 = (4 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (mínimo de la variable)
                int limitUnlockPointsTimesX1 = (7 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (máximo de la variable)
                int limitBallreachX1 = ballsOrderArray.Length/2; //la variable en la función fx1
                int limitBallreachX0 = ballsOrderArray.Length / 4; //la variable en la función fx0

                //En esta parte de la función hacer la linealización con el segundo cuarto de las bolas, de 4/10 a 7/10.
                pointsToUnlock = (limitUnlockPointsTimesX1 - limitUnlockPointsTimesX0) * (positionInArray - limitBallreachX0) / (limitBallreachX1 - limitBallreachX0) + limitUnlockPointsTimesX0;


                float limitUnlockBallTimeX0 = (4 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f;
                float limitUnlockBallTimeX1 = (7 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f;
                float limitBallTimerX1 = ballsOrderArray.Length / 2;
                float limitBallTimerX0 = ballsOrderArray.Length / 4;

                timeToUnlock = (limitUnlockBallTimeX1 - limitUnlockBallTimeX0) / (limitBallTimerX1 - limitBallTimerX0) * (positionInArray - limitBallTimerX0) + limitUnlockBallTimeX0;

            } else if (positionInArray <= (3 * (ballsOrderArray.Length / 4)) + 3)
            {
                int limitUnlockPointsTimesX0 = (7 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (mínimo de la variable)
                int limitUnlockPointsTimesX1 = (9 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (máximo de la variable)
                int limitBallreachX1 = 3 * ballsOrderArray.Length / 4; //la variable en la función fx1
                int limitBallreachX0 = ballsOrderArray.Length / 2; //la variable en la función fx0

                //En esta parte de la función hacer la linealización con el tercer cuarto de las bolas, de 7/10 a 9/10.
                pointsToUnlock = (limitUnlockPointsTimesX1 - limitUnlockPointsTimesX0) * (positionInArray - limitBallreachX0) / (limitBallreachX1 - limitBallreachX0) + limitUnlockPointsTimesX0;

                float limitUnlockBallTimeX0 = (7 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f; //"x" en la formula fx1 (mínimo de la variable)
                float limitUnlockBallTimeX1 = (9 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f; //"x" en la formula fx1 (máximo de la variable)
                float limitBallTimerX1 = 3 * ballsOrderArray.Length / 4;
                float limitBallTimerX0 = ballsOrderArray.Length / 2;

                timeToUnlock = ((limitUnlockBallTimeX1 - limitUnlockBallTimeX0) / (limitBallTimerX1 - limitBallTimerX0)) * (positionInArray - limitBallTimerX0) + limitUnlockBallTimeX0;

            } else
            {
                int limitUnlockPointsTimesX0 = (9 * objGameController.GetComponent<scr_gameController>().limitUnlockPoints) / 10; //"x" en la formula fx1 (mínimo de la variable)
                int limitUnlockPointsTimesX1 = objGameController.GetComponent<scr_gameController>().limitUnlockPoints; //"x" en la formula fx1 (máximo de la variable)
                int limitBallreachX1 = ballsOrderArray.Length; //la variable en la función fx1
                int limitBallreachX0 = 3 * ballsOrderArray.Length / 4; //la variable en la función fx0

                //En esta parte de la función hacer la linealización con el último cuarto de las bolas, de 9/10 al total.
                pointsToUnlock = (limitUnlockPointsTimesX1 - limitUnlockPointsTimesX0) * (positionInArray - limitBallreachX0) / (limitBallreachX1 - limitBallreachX0) + limitUnlockPointsTimesX0;


                float limitUnlockBallTimeX0 = (9 * objGameController.GetComponent<scr_gameController>().limitUnlockTime) / 10f;
                int limitUnlockBallTimeX1 = objGameController.GetComponent<scr_gameController>().limitUnlockTime;
                float limitBallTimerX1 = ballsOrderArray.Length;
                float limitBallTimerX0 = 3 * ballsOrderArray.Length / 4;

                timeToUnlock = ((limitUnlockBallTimeX1 - limitUnlockBallTimeX0) / (limitBallTimerX1 - limitBallTimerX0)) * (positionInArray - limitBallTimerX0) + limitUnlockBallTimeX0;

            }

        }
        else {
            if (positionInArray == 0)
            {
                pointsToUnlock = 0;
                timeToUnlock = 0;
            }

            if (positionInArray == ballsOrderArray.Length-1)
            {
                pointsToUnlock = objGameController.GetComponent<scr_gameController>().limitUnlockPoints;
                timeToUnlock = objGameController.GetComponent<scr_gameController>().limitUnlockTime;
            }
        }

        //Desbloqueo de la bola de forma normal
        if (pointsToUnlock > objGameController.GetComponent<scr_gameController>().recordPoints || timeToUnlock > objGameController.GetComponent<scr_gameController>().recordTimeS)
        {
            locked = true;
        } else
        {
            locked = false;
        }


        if (objMaster.GetComponent<scr_master>().ADS)
        {
            topEdge = 4.9f;
        }
        else {
            topEdge = 5.65f;
        }
    }

    // Update is called once per frame
    void Update () {

        if (objMaster.GetComponent<scr_master>().ballOnScreen != lastBallOnScreen)
        {
            getBallsNext();
            lastBallOnScreen = objMaster.GetComponent<scr_master>().ballOnScreen;
        }


        if (Mathf.Abs(transform.position.x) < 2.0f &&
            !objGameController.GetComponent<scr_gameController>().runningGame)
        {
            objMaster.GetComponent<scr_master>().ballOnScreen = positionInArray;
        }

        //destruir las que estén de más para la ram
        if (objMaster.GetComponent<scr_master>().ballsAtScreenOk)
        {
            if (positionInArray > objMaster.GetComponent<scr_master>().ballOnScreen + objMaster.GetComponent<scr_master>().bufferBalls || positionInArray < objMaster.GetComponent<scr_master>().ballOnScreen - objMaster.GetComponent<scr_master>().bufferBalls)
            {
                Destroy(gameObject);
            }
        }

        if (loadingGameLocal)
        {
            loadingGameLocal = objGameController.GetComponent<scr_gameController>().loadingGame;
        }


        //Si está el mouse clickeado empezar a mover la bola.
        if (Input.GetMouseButton(0) && !objGameController.GetComponent<scr_gameController>().loadingGame)
        {
            //puede ser moviso solo si el mouse está sobre él.
            if (over)
            {
                //este if es para chequear que tiene que reetablecer la orden del soltar.
                if (release)
                {
                    moving = true;
                    moved = true;
                    objMaster.GetComponent<scr_master>().movedBall = positionInArray;
                }


                if (varCalculateDisPos)
                {
                    //consultar la posición mouse con la función Input.mousePosition y convertido con .WorldPoint a mundo
                    mousePosition = Input.mousePosition;
                    mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                    //Posisición bola menos posición del mouse. Resta para agarrar todo de igual forma
                    distancePosition = this.transform.position - mousePosition;
                    varCalculateDisPos = false;
                }

            } else
            {
                //si no lo tiene clikeado deshabilitar que siga moviendo.
                release = true;

                varCalculateDisPos = true;
            }
        } else {
            //si no lo tiene clikeado deshabilitar que siga moviendo.
            moving = false;
            release = true;

            varCalculateDisPos = true;
        }



        //si está moviendo hacer cositas
        if (moving && !objGameController.GetComponent<scr_gameController>().startingGame && !objGameController.GetComponent<scr_gameController>().runningGame)
        {

            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

            //detectar la forma de mover de un lugar a otro por medio de posiciones de las cajas
            //detectar según los cambios de posiciones en cámara.
            //teóricamente la cámara está fija

            if (mousePosition.y > bottomEdgeToStartGame && this.transform.position.y < topEdge)
            {
                this.transform.position = new Vector3(mousePosition.x + distancePosition.x, mousePosition.y + distancePosition.y, 0);

                if (actNextOnes)
                {
                    actNextOnes = false;
                }
            } else {

                if (transform.position.y > topEdge)
                {
                    moving = false;
                    release = false;
                }

                if (mousePosition.y <= bottomEdgeToStartGame)
                {
                    moving = false;
                    release = false;
                    //Empezar el juego
                    if (!locked && !objGameController.GetComponent<scr_gameController>().runningGame)
                    {
                        objGameController.GetComponent<scr_gameController>().choosedBall = positionInArray;
                        objGameController.GetComponent<scr_gameController>().startGame();
                    }
                    
                }
            }
        }

        //si se soltó la bola y no está iniciado ni el juego ni ésta en movimiento
        if (moved && !moving && !objGameController.GetComponent<scr_gameController>().startingGame && !objGameController.GetComponent<scr_gameController>().runningGame)
            {
            //Si no está en los bordes en la pantalla y no está al centro
            if (transform.position.x < -edgeAutoQuit && positionInArray < ballsOrderArray.Length-1)
                {
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, -distanceBetweenBalls, slowMoVel), transform.position.y, 0);
                }
            if (transform.position.x > edgeAutoQuit && positionInArray > 0)
                {
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, distanceBetweenBalls, slowMoVel), transform.position.y, 0);
                }

            //si está en los bordes en la pantalla y en el medio de la cámara ó si está en el medido de la cámara y no es la primera ni la última
            if (transform.position.x < 0.0f && transform.position.x >= -edgeAutoQuit ||
                    transform.position.x < 0.0f && positionInArray == ballsOrderArray.Length-1 ||
                    transform.position.x > 0.0f && transform.position.x <= edgeAutoQuit ||
                    transform.position.x > 0.0f && positionInArray == 0)
                {
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, 0, slowMoVel), transform.position.y, 0);
                }

                //mover en Y
                transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, 3.5f, slowMoVel), 0);


            }

            //si la bola está entre -distanceBetweenBalls y distanceBetweenBalls
            if (transform.position.x < distanceBetweenBalls)
            {
            //y chequear sobre el eje X y que no se esté iniciando el juego.
            if (transform.position.x > -distanceBetweenBalls && !objGameController.GetComponent<scr_gameController>().startingGame && !objGameController.GetComponent<scr_gameController>().runningGame)
                {
                    //hacer rescala o rescalado proporcionar a la distancia del centro x en background.
                    var itemScale = -0.0125f * (transform.position.x * transform.position.x) + 0.3f;
                    transform.localScale = new Vector3(itemScale, itemScale, itemScale);
                }
            }


            //bolas que están a los costados

            if ((transform.position.x > 3.95 || transform.position.x < -3.95 || positionInArray != objMaster.GetComponent<scr_master>().movedBall))
            {
                if (positionInArray == ballsOrderArray.Length - 1 && transform.position.x < -3.95 ||
                    positionInArray == 0 && transform.position.x > 3.95)
                {

                } else
                {
                    moved = false;
                }
                

            }



            //ver posición mientras no se mueve el elemento y para la bola no seleccionada sobre el eje.
            if (!moved && !objGameController.GetComponent<scr_gameController>().startingGame && !loadingGameLocal)
            {
                if (positionInArray > objMaster.GetComponent<scr_master>().movedBall && positionInArray > 0)
                {
                    if (ballBefore != null)
                    {
                        transform.position = new Vector3(ballBefore.transform.position.x + distanceBetweenBalls, 3.5f, 0);
                    }
                }
                else if (positionInArray < objMaster.GetComponent<scr_master>().movedBall && positionInArray < ballsOrderArray.Length - 1 && ballAfter != null)
                {
                    transform.position = new Vector3(ballAfter.transform.position.x - distanceBetweenBalls, 3.5f, 0);
                }
            }


        //Mover bolas durante el inicio
        if (objGameController.GetComponent<scr_gameController>().startingGame ||
            objGameController.GetComponent<scr_gameController>().runningGame)
        {
            if ((Mathf.Abs(objMaster.GetComponent<scr_master>().movedBall - positionInArray) == 1))
            {

                if (transform.position.x > 0)
                {

                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, 4.1f, 0.11f), transform.position.y, 0);
                    if (transform.position.x > 4f)
                    {
                        Destroy(gameObject);
                    }
                }

                if (transform.position.x < 0)
                {
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, -4.1f, 0.11f), transform.position.y, 0);

                    if (transform.position.x < -4f)
                    {
                        Destroy(gameObject);
                    }

                }

            } else if (objMaster.GetComponent<scr_master>().movedBall != positionInArray)
            {
                Destroy(gameObject);
            }
            
        }

        //Iniciar el juego si carga.
        if (objGameController.GetComponent<scr_gameController>().choosedBall == positionInArray && loadingGameLocal)
        {
            objMaster.GetComponent<scr_master>().movedBall = positionInArray;

            var edgeQuitPosition = 0.025f;

            var autoQuit = Mathf.Lerp(transform.position.x, 0, slowMoVel);
            transform.position = new Vector3(autoQuit, transform.position.y, 0);

            if (transform.position.x > -edgeQuitPosition && transform.position.x < edgeQuitPosition)
            {
                objGameController.GetComponent<scr_gameController>().loadingGame = false;
                loadingGameLocal = false;
            }
        } else if (objGameController.GetComponent<scr_gameController>().choosedBall != positionInArray)
        {
            loadingGameLocal = false;
        }
    }



    void OnMouseOver()
        {
        if (Input.GetMouseButtonDown(2)) {
            if (ballBefore != null)
            {
                Debug.Log("Before: " + ballBefore + ballBefore.transform.position.x);
            }
            if (ballAfter != null)
            {
                Debug.Log("After: " + ballAfter + ballAfter.transform.position.x);
            }
        }
    }



    void OnMouseEnter()
    {
        //El mouse está sobre el objeto
        over = true;
    }



    void OnMouseExit()
    {
        //El mouse ya no está sobre el objeto
        over = false;
    }

    // Función para obtener los nombres de objeto que están a los lados para poder mover las bolas.
    public void getBallsNext()
    {

        if (positionInArray > 0 && GameObject.Find(ballsOrderArray[positionInArray - 1]) != null)
        {
            ballBefore = GameObject.Find(ballsOrderArray[positionInArray - 1]);
        }

        if (positionInArray < ballsOrderArray.Length - 1 && GameObject.Find(ballsOrderArray[positionInArray + 1]) != null)
        {
            ballAfter = GameObject.Find(ballsOrderArray[positionInArray + 1]);
        }

    }
}
