#!/bin/sh
# Stands in for the web browser in the tests: records the URL it is started with.
echo "$1" >> "$BROWSER_LOG"
