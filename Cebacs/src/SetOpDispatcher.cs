/*
 * dispatcher lazily creates a SetOpDispatcher on first read and returns that same instance on
 * later reads.
 */
namespace EvriRa {
    public sealed class SetOpDispatcher {
        
        private SetOpDispatcher ddispatcher;
        
        public SetOpDispatcher dispatcher {
            get {
                if (ddispatcher == null) {
                    ddispatcher = new SetOpDispatcher();
                }
                return ddispatcher;
            }
        }
    }
}
