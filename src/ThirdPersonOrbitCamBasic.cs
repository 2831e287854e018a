using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    //Clase que controla la velocidad de nuestra cámara de victoria y toda la funcionalidad de la misma (Rotación, movimiento, zoom, etc...)
    public class ThirdPersonOrbitCamBasic : MonoBehaviour
    {

        /// <summary>
        /// The player must carry a CapsuleCollider, because collision checks aim at half its
        /// height.
        /// </summary>
        public Transform player;                                        //Public reference to the player's transform
        public Vector3 pivotOffset      = new Vector3(0.0f, 1.0f, 0.0f);    //Offset to repoint the camera
        public Vector3 camOffset        = new Vector3(0.4f, 0.5f, -2.0f);   //Offset to relocate the camera related to the player position
        public float smooth             = 10f;                              //Speed of camera responsiveness
        public float horizontalAimingSpeed = 6f;                            //Horizontal turn speed
        public float verticalAimingSpeed   = 6f;                           //Vertical turn speed
        /// <summary>
        /// The upper pitch limit is read through targetMaxVerticalAngle, which SetMaxVerticalAngle
        /// can override. minVerticalAngle applies directly.
        /// </summary>
        public float maxVerticalAngle   = 30f;                           //Camera max clamp
        public float minVerticalAngle   = -60f;                          //Camera min clamp

        public string XAxis = "Analog X";                               //The default horizontal axis input name
        public string YAxis = "Analog Y";                               //The default vertical axis input name

        public LayerMask layerToAttractCameraView; //Capa de visión de la cámara atraida por algo

        [SerializeField]
        private PlayerHealth playerHealth;

        /// <summary>
        /// Angles are in degrees and accumulate without wrapping. angleV is clamped every frame;
        /// angleH is not.
        /// </summary>
        private float angleH = 0;                                       //Float to store camera horizontal angle related to mouse movement
        private float angleV = 0;                                       //Float to store camera vertical angle related to mouse movement
        private Transform cam;                                          //This transform
        private Vector3 relCameraPos;                                   //Current camera position relative to the player
        private float relCameraPosMag;                                  //Current camera distance to the player
        private Vector3 smoothPivotOffset;                              //Camera current pivot offset on interpolation
        private Vector3 smoothCamOffset;                                //Camera current offset on interpolation
        private Vector3 targetPivotOffset;                              //Camera pivot offset target to iterpolate
        private Vector3 targetCamOffset;                                //Camera offset target to interpolate
        private float defaultFOV;                                       //Default camera Field of Fideo
        private float targetFOV;                                        //Target camera Field of View
        private float targetMaxVerticalAngle;                                 //Custom camera max vertical clamp angle

        public FixedTouchField fixedTouchField;                       //Touch variables

        private float hSpeed; //La velocidad elegida en la cámara de movimiento horizontal
        private float vSpeed; //La velocidad elegida en la cámara de movimiento vertical

        //Obtiene el valor del angulor de la camara
        public float GetH { get { return angleH; } }

        void Awake()
        {

            //Set up references and default values
            cam = transform;
            // With the defaults the camera starts at player + (0.4, 1.5, -2).
            cam.position = player.position + Quaternion.identity * pivotOffset + Quaternion.identity * camOffset;
            cam.rotation = Quaternion.identity;
            relCameraPos = transform.position - player.position;
            // This is the ray length for ViewingPosCheck. With the defaults |(0.4, 1.5, -2)| ≈
            // 2.53, and minus 0.5 gives about 2.03.
            relCameraPosMag = relCameraPos.magnitude - 0.5f;

            smoothPivotOffset = pivotOffset;
            smoothCamOffset = camOffset;

            // Needs a Camera on this GameObject, and ResetFOV returns to this value.
            defaultFOV = cam.GetComponent<Camera>().fieldOfView;
            angleH = player.eulerAngles.y;

            // Targets must be set before the first Update, which interpolates toward them.
            ResetTargetOffsets ();
            ResetFOV ();
            ResetMaxVerticalAngle ();

        }

        /// <summary>
        /// While health is 0 or below, the camera is not updated and stays where it last was.
        /// </summary>
        private void Update()
        {

            //Si el jugador está muerto nuestra cámara no se proyectará
            if(playerHealth.health <= 0) return;

            UpdateActions();

        }

        //Interpolates between the default position and the provided ones
        /*Establece que nuestra cámara mire en otra dirección pero no se mueve (LO USA PARA LA CÁMARA DEL BOT EN VICTORIA PRINCIPALMENTE)*/
        public void SetTargetOffsets (Vector3 newPivotOffset, Vector3 newCamOffset)
        {
            // Only the targets change here; each frame eases smoothPivotOffset and smoothCamOffset
            // toward them.
            targetPivotOffset = newPivotOffset;
            targetCamOffset = newCamOffset;
        }


        //Setting default values
        public void ResetTargetOffsets ()
        {
            targetPivotOffset = pivotOffset;
            targetCamOffset = camOffset;
        }

        //Resetting Y target cam offset
        public void ResetYCamOffset()
        {
            targetCamOffset.y = camOffset.y;
        }

        //Set Y target cam offset
        public void SetYCamOffset (float y)
        {
            targetCamOffset.y = y;
        }

        public void SetXCamOffset (float x)
        {
            targetCamOffset.x = x;
        }

        //Set custom Field of View (FOV)
        public void SetFOV (float customFOV)
        {
            this.targetFOV = customFOV;
        }

        //Reset to default FOV
        public void ResetFOV ()
        {
            this.targetFOV = defaultFOV;
        }

        //Ajustamos el ángulo de visión Máximo Vertical - con el róraton
        public void SetMaxVerticalAngle (float angle)
        {
            this.targetMaxVerticalAngle = angle;
        }

        //Reseteamos el ángulo de visión Máximo Vertical - por defecto
        public void ResetMaxVerticalAngle ()
        {
            this.targetMaxVerticalAngle = maxVerticalAngle;
        }

        //Double check for collisions: 1st at the camera possible position, then at the actual camera position
        bool DoubleViewingPosCheck (Vector3 checkPos, float offset)
        {
            // Both rays aim at half the capsule height above the player's position.
            float playerFocusHeight = player.GetComponent<CapsuleCollider>().height * .5f;
            return ViewingPosCheck (checkPos, playerFocusHeight) && ReverseViewingPosCheck (checkPos, playerFocusHeight, offset);
        }

        //Check for collision from camera to player
        bool ViewingPosCheck (Vector3 checkPos, float deltaPlayerHeight)
        {

            // The player and trigger colliders never block the view; any other hit within
            // relCameraPosMag does.
            RaycastHit hit;

            //If a raycast from the check position to the player hits something...
            if(Physics.Raycast(checkPos, player.position + Vector3.up * deltaPlayerHeight - checkPos, out hit, relCameraPosMag))
                //... if it is not the player...
                if (hit.transform != player && !hit.transform.GetComponent<Collider>().isTrigger)
                    //This position isn't appropriate
                    return false;

            //If we haven't hit anything or we have hit the player, this is an appropriate position
            return true;

        }

        //Check for collision from player to camera
        bool ReverseViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight, float maxDistance)
        {

            // Like ViewingPosCheck but cast from the player outward over maxDistance, and it also
            // ignores this camera's own transform.
            RaycastHit hit;

            //If a raycast from the player to the check position hits something...
            if (Physics.Raycast(player.position + Vector3.up * deltaPlayerHeight, checkPos - player.position, out hit, maxDistance))
                //... if it is not the player...
                if (hit.transform != player && hit.transform != transform && !hit.transform.GetComponent<Collider>().isTrigger)
                    //This position isn't appropriate
                    return false;

            //If we haven't hit anything or we have hit the player, this is an appropriate position
            return true;
        }

        //Get the absolute value of the difference between the modified camera pivot (with or without offset) and y value of the default one
        public float GetCurrentPivotMagnitude (Vector3 finalPivotOffset)
        {
            return Mathf.Abs ((finalPivotOffset - smoothPivotOffset).magnitude);
        }

        /// <summary>
        /// Called from Update every frame unless the player is dead. Input, clamping, FOV and
        /// position all happen here.
        /// </summary>
        public void UpdateActions(){

            //Controlamos la cámara para PC
            if(!GameSettings.Instance.gameForMobiles)
            {

                //Get the mouse movements
                //Set the horizontal and vertical angles with the mouse inputs
                angleH += Mathf.Clamp (Input.GetAxis ("Mouse X"), -1, 1) * horizontalAimingSpeed; //Horizontal angle
                // Mouse input is not scaled by deltaTime, so a full ±1 reading adds 6 degrees per
                // frame at speed 6.
                angleV += Mathf.Clamp (Input.GetAxis ("Mouse Y"), -1, 1) * verticalAimingSpeed; //Vertical angle
                                                                                                //Creamos la rotación (Mover la cámara rotando) con el joystick derecha
                                                                                                //Set the horizontal and vertical angles with the mouse inputs
                angleH += Mathf.Clamp(Input.GetAxis(XAxis), -1f, 1f) * 60 * horizontalAimingSpeed * Time.deltaTime; //Horizontal angle
                // Stick input is scaled by 60 × deltaTime, so at 60 fps a full tilt matches one
                // mouse step; at speed 6 that is 360 degrees per second.
                angleV += Mathf.Clamp(Input.GetAxis(YAxis), -1f, 1f) * 60 * verticalAimingSpeed * Time.deltaTime; //Vertical angle
            }

            //Controlamos la rotación de nuestra vista general (simluando la cámara de victoria de league of legends -
            //para Mobile
            if (GameSettings.Instance.gameForMobiles)
            {

                // Copied so the slow-drag override below leaves the configured speeds untouched.
                hSpeed = horizontalAimingSpeed;
                vSpeed = verticalAimingSpeed;

                //Giramos la cámara a móviles a la menor velocidad posible para que resulte más facil orientar la cámara - Pulsando con el dedo
                if (fixedTouchField.TouchDist.x <= 1 && fixedTouchField.TouchDist.x >= -1)
                {

                    // Drags of at most 1 unit per axis turn at speed 1, for fine aiming.
                    hSpeed = 1;

                }

                if (fixedTouchField.TouchDist.y <= 1 && fixedTouchField.TouchDist.y >= -1)
                {


                    vSpeed = 1;

                }

                // A drag of 30 at speed 6 adds 30 / 15 × 6 = 12 degrees.
                angleH += fixedTouchField.TouchDist.x / 15 * hSpeed;
                angleV += fixedTouchField.TouchDist.y / 15 * vSpeed;

            }


            //Controlamos la cámara en general
            //El desplazamiento vertical y horizontal de la cámara para PC y móvil

            //Set camera vertical angle between min & max
            angleV = Mathf.Clamp (angleV, minVerticalAngle, targetMaxVerticalAngle);

            //Calculate camera rotation and position
            //Devuelve en un cuaterniones las coordenadas euleung de la cámara en un Vector3 - Euler - Automático generado en el argumento
            Quaternion camYRotation = Quaternion.Euler (0, angleH, 0);
            // Pitch is negated because a positive Euler X tilts the camera down, while upward
            // input should raise the view.
            Quaternion aimRotation = Quaternion.Euler (-angleV, angleH, 0);
            cam.rotation = aimRotation;

            //Set FOV
            cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(cam.GetComponent<Camera>().fieldOfView, targetFOV, Time.deltaTime);

            //Test if the new target camera position is appropriate (there's no collision on its way from the player)
            Vector3 baseTempPosition = player.position + camYRotation * targetPivotOffset;
            Vector3 noCollisionOffset = targetCamOffset;
            // Moves the camera in from targetCamOffset.z toward the player in 0.5 steps and keeps
            // the first clear one. With -2 it tries -2, -1.5, -1, -0.5 and 0, and it stops at 0
            // even if blocked. If z starts above 0 the loop never runs and the target z is kept.
            for (float zOffset = targetCamOffset.z; zOffset <= 0; zOffset += 0.5f)
            {
                noCollisionOffset.z = zOffset;
                if (DoubleViewingPosCheck(baseTempPosition + aimRotation * noCollisionOffset, Mathf.Abs(zOffset)) || zOffset == 0)
                    break;
            }

            //Repostion the camera by interpolating the different parameters (pivot and cam offsets and height hehe)
            //Repivot
            smoothPivotOffset = Vector3.Lerp(smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);

            //Cam Pos
            smoothCamOffset = Vector3.Lerp(smoothCamOffset, noCollisionOffset, smooth * Time.deltaTime);

            //Set the final position
            //The final transform position value with the new values calculated
            cam.position = player.position + camYRotation * smoothPivotOffset + aimRotation * smoothCamOffset;


        }

        //Detectamos el monstruo hacia donde nuestra cámara apunta y lo miramos con la cámara en nuestras pantallas móviles
        void DetectAndLookAtTarget(){

            //Si jugamos en PC saltamos esta parte de miras móviles
            if (!GameSettings.Instance.gameForMobiles) return;

            RaycastHit hit;

            //Disparamos "x" rayos hacia delante de nuestra cámara con el tamaño del collider "x" en un punto para detectar enemigos con los que hacer tárgeting
            if (Physics.SphereCast(transform.position, 0.5f, transform.forward, out hit, 200, layerToAttractCameraView))
            {
                GameObject _go = new GameObject();
                _go.transform.position = new Vector3(_go.transform.position.x, transform.position.y, _go.transform.position.z);
                _go.transform.rotation = hit.transform.rotation;

                transform.LookAt(hit.transform);

            }

        }

    }

}
