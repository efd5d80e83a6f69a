/*
 * Adds one unit of a resource to GameState.inventory, whose rows hold a resource id in column 0
 * and a count in column 1.
 */
namespace Startron {
    class Inventory {
        public static void Give(byte resource) {
            bool found = false;
            for (int inventoryCount = 0; inventoryCount < Constant.INVENTORY_SIZE && !found; inventoryCount++) {
                if (GameState.inventory[inventoryCount, 0] == resource) {
                    GameState.inventory[inventoryCount, 1]++;
                    found = true;
                }
            }

            // With no matching slot, the first slot whose id is 0 is claimed; if none is empty the
            // unit is dropped silently.
            if (!found) {
                bool emptySlotFound = false;
                for (int inventoryCount = 0; inventoryCount < Constant.INVENTORY_SIZE && !emptySlotFound; inventoryCount++) {
                    if (GameState.inventory[inventoryCount, 0] == 0) {
                        GameState.inventory[inventoryCount, 0] = resource;
                        GameState.inventory[inventoryCount, 1]++;
                        emptySlotFound = true;
                    }
                }
            }
        }
    }
}
