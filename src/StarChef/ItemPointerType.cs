/*
 * Numbers the pointer events Down, Up, Click, Exit and EndDrag from 0 to 4.
 */
namespace StarChef {
    public enum ItemPointerType {
        eItemPointerTypeDown             = 0,
        eItemPointerTypeUp                  ,
        eItemPointerTypeClick               ,
        eItemPointerTypeExit                ,
        eItemPointerTypeEndDrag             ,
    }
}
