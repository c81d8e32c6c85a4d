/*
 * A panel whose child buttons nudge the transform of GameManager._currObject and save it. Start
 * finds fifteen named children and sends all of their clicks to nguiClick, which switches on the
 * clicked object's name. The move buttons step the local position by 5 × _py. The rotate buttons
 * step the local Euler angles by 5 × _ry. The add and less buttons set a uniform scale from the
 * current x scale plus or minus 5 × _sy. The save button writes the transform through my_xml, and
 * the content type decides which writer is used.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 专门为公司调试资源时候用的
/// </summary>
public class DebugModelTransform : MonoBehaviour
{
    static Dictionary<string, int> nc;
    /// <summary>
    /// Position step factor, set in the inspector. With _py = 0.2, each movex1 click adds 1 unit to
    /// local x.
    /// </summary>
    public float _py = 0;
    /// <summary>
    /// Rotation step factor in degrees. With _ry = 2, each rotatey1 click turns local y by 10
    /// degrees.
    /// </summary>
    public float _ry = 0;
    /// <summary>
    /// Scale step factor. With an x scale of 1 and _sy = 0.1, add sets all three axes to 1.5.
    /// </summary>
    public float _sy = 0;
    GameObject _movex1Btn;
    GameObject _movex2Btn;
    GameObject _movey1Btn;
    GameObject _movey2Btn;
    GameObject _movez1Btn;
    GameObject _movez2Btn;
    GameObject _rotatey1Btn;
    GameObject _rotatey2Btn;
    GameObject _rotatex1Btn;
    GameObject _rotatex2Btn;
    GameObject _rotatez1Btn;
    GameObject _rotatez2Btn;
    GameObject _addBtn;
    GameObject _lessBtn;
    GameObject _saveBtn;
    GameObject _currModel;
    void Start()
    {
        // transform.Find returns null for a missing child, so reading .gameObject throws if any
        // named button is absent from the panel.
        _movex1Btn = transform.Find("movex1").gameObject;
        _movex2Btn = transform.Find("movex2").gameObject;
        _movey1Btn = transform.Find("movey1").gameObject;
        _movey2Btn = transform.Find("movey2").gameObject;
        _movez1Btn = transform.Find("movez1").gameObject;
        _movez2Btn = transform.Find("movez2").gameObject;
        _rotatey1Btn = transform.Find("rotatey1").gameObject;
        _rotatey2Btn = transform.Find("rotatey2").gameObject;
        _rotatex1Btn = transform.Find("rotatex1").gameObject;
        _rotatex2Btn = transform.Find("rotatex2").gameObject;
        _rotatez1Btn = transform.Find("rotatez1").gameObject;
        _rotatez2Btn = transform.Find("rotatez2").gameObject;
        _addBtn = transform.Find("add").gameObject;
        _lessBtn = transform.Find("less").gameObject;
        _saveBtn = transform.Find("saveBtn").gameObject;
        // Every button uses one handler. The case labels in nguiClick must match these child names
        // exactly.
        UIEventListener.Get(_movex1Btn).onClick = nguiClick;
        UIEventListener.Get(_movex2Btn).onClick = nguiClick;
        UIEventListener.Get(_movey1Btn).onClick = nguiClick;
        UIEventListener.Get(_movey2Btn).onClick = nguiClick;
        UIEventListener.Get(_movez1Btn).onClick = nguiClick;
        UIEventListener.Get(_movez2Btn).onClick = nguiClick;

        UIEventListener.Get(_rotatey1Btn).onClick = nguiClick;
        UIEventListener.Get(_rotatey2Btn).onClick = nguiClick;
        UIEventListener.Get(_rotatex1Btn).onClick = nguiClick;
        UIEventListener.Get(_rotatex2Btn).onClick = nguiClick;
        UIEventListener.Get(_rotatez1Btn).onClick = nguiClick;
        UIEventListener.Get(_rotatez2Btn).onClick = nguiClick;

        UIEventListener.Get(_addBtn).onClick = nguiClick;
        UIEventListener.Get(_lessBtn).onClick = nguiClick;
        UIEventListener.Get(_saveBtn).onClick = nguiClick;
    }

    void nguiClick(GameObject go)
    {
        // The model is read again on every click, so the buttons act on whatever GameManager holds
        // now. With no model, a click only logs the button name.
        _currModel = GameManager._currObject;
        Debug.Log(go.name);
        if (_currModel != null)
        {
            switch (go.name)
            {

                case "movex1":
                    // Only x changes. The y and z values are read back and kept.
                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x + 5f * _py, _currModel.transform.localPosition.y, _currModel.transform.localPosition.z);
                    break;

                case "movex2":

                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x - 5f * _py, _currModel.transform.localPosition.y, _currModel.transform.localPosition.z);
                    break;

                case "movey1":

                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x, _currModel.transform.localPosition.y + 5f * _py, _currModel.transform.localPosition.z);
                    break;

                case "movey2":

                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x, _currModel.transform.localPosition.y - 5f * _py, _currModel.transform.localPosition.z);
                    break;

                case "movez1":

                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x, _currModel.transform.localPosition.y, _currModel.transform.localPosition.z + 5f * _py);
                    break;

                case "movez2":

                    _currModel.transform.localPosition = new Vector3(_currModel.transform.localPosition.x, _currModel.transform.localPosition.y, _currModel.transform.localPosition.z - 5f * _py);
                    break;

                case "rotatey1":

                    // Each rotation changes one Euler axis and keeps the other two as they were
                    // read.
                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x, _currModel.transform.localEulerAngles.y + 5f * _ry, _currModel.transform.localEulerAngles.z);
                    break;

                case "rotatey2":
                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x, _currModel.transform.localEulerAngles.y - 5f * _ry, _currModel.transform.localEulerAngles.z);
                    break;

                case "rotatex1":

                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x + 5f * _ry, _currModel.transform.localEulerAngles.y, _currModel.transform.localEulerAngles.z);
                    break;

                case "rotatex2":
                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x - 5f * _ry, _currModel.transform.localEulerAngles.y, _currModel.transform.localEulerAngles.z);
                    break;

                case "rotatez1":

                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x, _currModel.transform.localEulerAngles.y, _currModel.transform.localEulerAngles.z + 5f * _ry);
                    break;

                case "rotatez2":
                    _currModel.transform.localEulerAngles = new Vector3(_currModel.transform.localEulerAngles.x, _currModel.transform.localEulerAngles.y, _currModel.transform.localEulerAngles.z - 5f * _ry);
                    break;

                case "add":
                    // The new scale comes from the x component alone. A model with a different y
                    // or z scale becomes uniform on the first click.
                    _currModel.transform.localScale = Vector3.one * (_currModel.transform.localScale.x + 5f * _sy);
                    break;

                case "less":

                    _currModel.transform.localScale = Vector3.one * (_currModel.transform.localScale.x - 5f * _sy);
                    break;

                case "saveBtn":
                    if (_currModel == null)
                    {
                        return;
                    }
                    // The second argument is 1 while FenlelixGameManager.isLostTarget is set and 0
                    // otherwise. TIYANGUAN content uses its own writer.
                    if (FenlelixGameManager.isLostTarget)
                    {
                        // TIYANGUAN content goes to createXmlForTiyanguan and all other types go
                        // to createXml, with the same transform and flag.
                        if (GameManager.assetType == AssetType.TIYANGUAN)
                        {
                            my_xml.createXmlForTiyanguan(_currModel.transform, 1);
                        } 
                        else
                        {
                            my_xml.createXml(_currModel.transform,1);
                        }
                    }
                    else {
                        if (GameManager.assetType == AssetType.TIYANGUAN)
                        {
                            my_xml.createXmlForTiyanguan(_currModel.transform, 0);
                        }
                        else
                        {
                            my_xml.createXml(_currModel.transform, 0);
                        }
                    }
                    // The tip appears after either writer returns, whichever flag value was
                    // passed.
                    UIManager.getInstance().showTextTips("saved success", 2);
                    break;

            }
        }
    }

    void Update()
    {

    }



}
