/*
 * Draws and updates one node of the tournament bracket. A node with _Player1 and _Player2 links to
 * the two nodes that feed it; Start draws a three-piece line to each of them plus a text label,
 * and a node without children draws no lines. refreshObject applies _ProgressState. An active node
 * turns its lines green and reports its pair to mHandler; a decided node takes the winner's name,
 * material and trail and marks the loser with a cross; an undecided node turns its lines black.
 */
using System.Collections;
using UnityEngine;

public class TournamentSectionObject : MonoBehaviour
{

    /// <summary>
    /// Shifts where the first piece leaves this node, by +y for the line to _Player1 and by -y for
    /// the line to _Player2, so the two lines start apart.
    /// </summary>
    public Vector3 LineCenterOffset = new Vector3(0.0f, 0.2f, 0.0f);

    public void setNextPost(GameObject gameObject)
    {
    }

    public GameObject LinePrefab;
    public GameObject CrossPrefab;

    public GameObject TextPrefab;


    public GameObject _Player1;
    public GameObject _Player2;
    public TournamentProgressState _ProgressState = TournamentProgressState.UnDecided;

    public float _LineThickness = 0.1f;
    public float mfZOffset = -2.0f;
    public Vector3 mfTextOffset = new Vector3(0, 1, 0);

    public bool _ShowTrail = false;
    
    /// <summary>
    /// When set, a decided node keeps its own material instead of taking the winner's.
    /// </summary>
    public bool _TextureWillNotChange = false;

    private GameObject mTextObject;

	void Start () {

        if (_Player1 != null)
        {
            _Player1.GetComponent<TournamentSectionObject>().
                setNextPost(gameObject);
            CreateLineSet(1, _Player1);
        }

        if (_Player2 != null)
        {
            _Player2.GetComponent<TournamentSectionObject>().
                setNextPost(gameObject);
            CreateLineSet(2, _Player2);
        }

        if (TextPrefab != null)
        {
            mTextObject = Instantiate(TextPrefab, gameObject.transform.position + mfTextOffset,TextPrefab.transform.rotation);
            mTextObject.transform.parent = transform;
            TextMesh text = mTextObject.GetComponent<TextMesh>();
            if (text != null)
            {
                text.text = _CharacterTag;
            }

        }

        
	}


    /// <summary>
    /// Line pieces leading to _Player1 and to _Player2, recoloured as a set.
    /// </summary>
    ArrayList LineSet1 = new ArrayList();
    ArrayList LineSet2 = new ArrayList();

    private void CreateLineSet(int setNumber, GameObject PlayerObject)
    {
        Vector3 vecDist = PlayerObject.transform.position - gameObject.transform.position;

        int d = 1;
        ArrayList lineSet = LineSet1;
        if (setNumber == 2)
        {
            d = -1;
            lineSet = LineSet2;
        }

        // A child at the same position draws no line.
        if (Vector3.Magnitude(vecDist)> 0)
        {
            // Example with vecDist (-4, 2, 0), d 1 and the default offset and thickness: the first
            // piece is centred at (-1, 0.2) and is 2 long, covering x from -2 to 0. The third
            // piece is centred at (-3, 2) and is 2 long, covering -4 to -2. The middle piece sits
            // at x -2, y 1.1, and is scaled 1.9: the vertical gap of 2, plus 0.1 thickness, minus
            // 0.2 offset.
            Vector3 newVec0 = (vecDist/4.0f).x * 1 * Vector3.right + d* LineCenterOffset;

            Vector3 newVec2 = new Vector3((vecDist * 3 / 4.0f).x, vecDist.y, 0);

            //First object
            GameObject Object = 
                Instantiate(LinePrefab);

            // The three pieces sit at slightly different depths: mfZOffset plus 0, 0.1 and 0.2.
            Object.transform.position = gameObject.transform.position + newVec0 + new Vector3(0, 0, mfZOffset + 0);
            Object.transform.localScale = new Vector3(Mathf.Abs((vecDist / 2.0f).x),
                _LineThickness, _LineThickness);

            lineSet.Add(Object);
            // Parented after placement, so the world positions computed here are kept.
            Object.transform.parent = transform;

            //Second object
            Object = Instantiate(LinePrefab);

            Object.transform.position = gameObject.transform.position + new Vector3((vecDist / 2).x, ((newVec0 + newVec2) / 2).y,0) + new Vector3(0, 0, mfZOffset + 0.1f);
            Object.transform.localScale = new Vector3(Mathf.Abs((vecDist).y)+ _LineThickness - Mathf.Abs(LineCenterOffset.y),
                _LineThickness, _LineThickness);

            Vector3 eularRot = Object.transform.localEulerAngles;
            eularRot.Set(eularRot.x+90, eularRot.y+90, eularRot.z+90);
            Object.transform.localEulerAngles = eularRot;

            lineSet.Add(Object);
            Object.transform.parent = transform;

            //Third object

            Object = Instantiate(LinePrefab);

            Object.transform.position = gameObject.transform.position + newVec2 + new Vector3(0, 0, mfZOffset + 0.2f);
            Object.transform.localScale = new Vector3(Mathf.Abs((vecDist / 2.0f).x),
                _LineThickness, _LineThickness);

            lineSet.Add(Object);
            Object.transform.parent = transform;
        }
    }

    public void refreshObject()
    {
        setState(_ProgressState);
    }

    string Player1Tag = "";
    string Player2Tag = "";
    public string _CharacterTag = "";

    private void setState (TournamentProgressState pState)
    {

        if (_Player1 != null)
        {
            // TournamentHandler.refresh refreshes lower sets first, so these tags already carry
            // any winner copied up during this pass; a node without children keeps empty tags.
            Player1Tag = _Player1.GetComponent<TournamentSectionObject>()._CharacterTag;
        }
        if (_Player2 != null)
        {
            Player2Tag = _Player2.GetComponent<TournamentSectionObject>()._CharacterTag;
        }

        _ProgressState = pState;


        switch (_ProgressState)
        {
            case TournamentProgressState.Active:
                {
                    setLineArrayActive(LineSet1, true);
                    setLineArrayActive(LineSet2, true);
                    // mHandler must be set on any node that becomes active, because the handler
                    // reads this pair right after refreshing.
                    mHandler.setPlayer1And2(Player1Tag, Player2Tag);

                }
                break;

            case TournamentProgressState.Decided_WinnerIs1:
                {

                    // The name moves up to this node, so later rounds see the winner. The lines
                    // go black before the winner's trail colours its own.
                    _CharacterTag = Player1Tag;
                    setLineArrayActive(LineSet1, false);
                    setLineArrayActive(LineSet2, false);
                    LoadMaterialOfPlayer(1);


                }
                break;

            case TournamentProgressState.Decided_WinnerIs2:
                {
                    _CharacterTag = Player2Tag;
                    setLineArrayActive(LineSet1, false);
                    setLineArrayActive(LineSet2, false);
                    LoadMaterialOfPlayer(2);
                }
                break;

            case TournamentProgressState.UnDecided:
                {
                    setLineArrayActive(LineSet1, false);
                    setLineArrayActive(LineSet2, false);
                }
                break;
        }

        // The label follows _CharacterTag on every refresh, so a name copied up from a winner
        // shows here.
        if (mTextObject != null)
        {
            TextMesh Text3d = mTextObject.GetComponent<TextMesh>();

            if (Text3d != null)
            {
                Text3d.text = _CharacterTag;
            }
        }
    }

    void setLineArrayActive(ArrayList lineSet, bool pActive)
    {
        foreach (GameObject item in lineSet)
        {
            if (pActive)
            {
                // Renderer.material gives each line its own material instance, so recolouring one
                // line leaves the prefab's shared material unchanged.
                item.GetComponent<Renderer>().material.color = Color.green;
            }else
            {
                item.GetComponent<Renderer>().material.color = Color.black;
            }
        }
    }

    private void LoadMaterialOfPlayer(int PlayerNumber)
    {
        // A decided node needs both children: the winner supplies the trail and material, and the
        // loser gets the cross.
        if (PlayerNumber == 1)
        {
            TournamentSectionObject Player1Scr = 
                _Player1.GetComponent<TournamentSectionObject>();

            if (Player1Scr)
            {
                {
                    // A trail passes upward. When a child with _ShowTrail wins, this node sets its
                    // own _ShowTrail, greens the winning line and blackens the other, so a node
                    // that keeps winning leaves a green path to the top.
                    if (Player1Scr._ShowTrail)
                    {
                        _ShowTrail = true;

                        setLineArrayActive(LineSet1, true);
                        setLineArrayActive(LineSet2, false);
                    }

                    if (!_TextureWillNotChange)
                    {
                        gameObject.GetComponent<Renderer>().material =
                            _Player1.GetComponent<Renderer>().material;
                    }
                   
                } 
            }

            // The cross has no parent, so destroying the bracket does not remove it.
            Instantiate(CrossPrefab,
                _Player2.transform.position + new Vector3(0,0,-2),
                CrossPrefab.transform.rotation);
        }
        else if (PlayerNumber == 2)
        {
            TournamentSectionObject Player2Scr =
                       _Player2.GetComponent<TournamentSectionObject>();

            if (Player2Scr)
            {
                {

                    if (Player2Scr._ShowTrail)
                    {
                        _ShowTrail = true;

                        setLineArrayActive(LineSet1, false);
                        setLineArrayActive(LineSet2, true);
                    }
                    if (!_TextureWillNotChange)
                    {
                        gameObject.GetComponent<Renderer>().material =
                            _Player2.GetComponent<Renderer>().material;

                    }
                }
            }

            Instantiate(CrossPrefab,
                _Player1.transform.position + new Vector3(0, 0, -2),
                CrossPrefab.transform.rotation);

        }
    }
    public TournamentHandler mHandler;


}
