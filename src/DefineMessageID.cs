
/// <summary>
/// The names of the messages sent through Messenger (used as their ToString()).
/// </summary>
public enum DefineMessageID
{
    Login,
    EnterMainInterface,
    KaoKaoNiPlaySound,
    FoundModel,
    LostModel,
    PlayAnimator,
    LoadModelFinish,
    ShowGameObject,
    HideGameObject,
    PlaySound,
    StopSound,
    OpenBookShelf,
    CloseBookShelf
}
