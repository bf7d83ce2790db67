/*
 * Defines the wall list row kinds, told apart by Type. CommentParent (1) wraps a
 * MyWallcommentData. CommentChild (2) wraps a LstChildComment plus the position of its parent row.
 * AddComment (3) carries a parent comment id. Parent and child rows also hold an isShownCommentBox
 * flag.
 */
namespace Trigger.Droid
{
    public abstract class MyWallListitems
    {
        public abstract int Type { get; }

        public const int TYPE_PARENT = 1;
        public const int TYPE_CHILD = 2;
        public const int TYPE_ADD_COMMENT = 3;
    }

    public class CommentParent : MyWallListitems
    {

        public MyWallcommentData MyWallcommentData { get; set; }
        public bool isShownCommentBox { get; set; }

        public override int Type
        {
            get { return TYPE_PARENT; }
        }
    }

    public class CommentChild : MyWallListitems
    {

        public LstChildComment ChildComments { get; set; }
        public int ParentCommentPosition { get; set; }
        public bool isShownCommentBox { get; set; }

        public override int Type
        {
            get { return TYPE_CHILD; }
        }

    }

    public class AddComment : MyWallListitems
    {

        public int ParentCommentId { get; set; }

        public override int Type
        {
            get { return TYPE_ADD_COMMENT; }
        }

    }
}
