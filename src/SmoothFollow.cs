using UnityEngine;

/// <summary>
/// Chase camera. It stays distance behind the target on the horizontal plane and eases its height
/// and yaw toward the target on each physics step.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	
	// The target we are following
	
	public Transform target;
    public Transform[] Dogs;
	
	// The distance in the x-z plane to the target
	
	public float distance = 10.0f;
	
	// the height we want the camera to be above the target
	
	public float height = 5.0f;
	
	public float targetHeightRatio = 0.5f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

	void Awake()
	{

        // Any GO flag that is set picks Dogs[0] here. FixedUpdate then chooses the matching entry
        // on every step.
        if (PlayerPrefs.GetInt("GO1") == 1) {

            target = Dogs[0].transform;
        }
        if (PlayerPrefs.GetInt("GO2") == 1) {
            Debug.Log("GO Dog1");
            target = Dogs[0].transform;
        }
        if (PlayerPrefs.GetInt("GO3") == 1) {

            target = Dogs[0].transform;

        }
        if (PlayerPrefs.GetInt("GO4") == 1)
        {
            target = Dogs[0].transform;
        }

        if (PlayerPrefs.GetInt("GO5") == 1)
        {
            target = Dogs[0].transform;
        }

    }
	
	void Start ()
	{

	}
	
	void Update ()
	{

	}
	
	void FixedUpdate ()
	{
       // When several flags are set, the later check wins; GO2 and GO4 both at 1 gives Dogs[3].
       // GO5 needs Dogs to have five entries.
       if (PlayerPrefs.GetInt("GO1") == 1){
           
           target = Dogs[0].transform;
        }
        if (PlayerPrefs.GetInt("GO2") == 1){
            Debug.Log("GO Dog1");
           
            target = Dogs[1].transform;
        }
        if (PlayerPrefs.GetInt("GO3") == 1){
          
            target = Dogs[2].transform;
        }
        if (PlayerPrefs.GetInt("GO4") == 1){
          
            target = Dogs[3].transform;
        }
        if (PlayerPrefs.GetInt("GO5") == 1){
          
            target = Dogs[4].transform;
        }

 
        float wantedRotationAngle = target.eulerAngles.y;

        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;

        float currentHeight = transform.position.y;

        // Damping times the step is the fraction of the gap closed each step; 3 × 0.02 = 0.06 of
        // the remaining angle.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:

		// distance meters behind the target

		transform.position = target.position;

		// Only the eased yaw is used, so the camera stays level whatever the target's pitch or
		// roll.
		transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera

        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        // Always look at the target
        if (target.GetComponent<Rigidbody>()) {
            transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass + Vector3.up * height * targetHeightRatio);

        } else {

            transform.LookAt(target.position + Vector3.up * height * targetHeightRatio);
        }
    }
}
